using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ApiTestTool.ViewModels;

/// <summary>
/// Not an INotifyPropertyChanged type, so replacing Items or SelectedItem does not notify; Refresh
/// swaps the whole DataContext instead.
/// </summary>
public class MainWindowsViewModel
{
	public event PropertyChangedEventHandler PropertyChanged;

	public void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public ObservableCollection<ScenarioViewModel> Items { get; set; } = new();
	public ScenarioViewModel SelectedItem { get; set; }
}
