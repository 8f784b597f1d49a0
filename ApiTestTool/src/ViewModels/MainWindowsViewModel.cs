using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ApiTestTool.ViewModels;

/// <summary>
/// SelectedItem notifies, since the window sets it from code; Refresh swaps the whole DataContext
/// instead of replacing Items.
/// </summary>
public class MainWindowsViewModel : INotifyPropertyChanged
{
	private ScenarioViewModel selectedItem;

	public event PropertyChangedEventHandler PropertyChanged;

	public void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public ObservableCollection<ScenarioViewModel> Items { get; set; } = new();
	public ScenarioViewModel SelectedItem
	{
		get => selectedItem;
		set
		{
			selectedItem = value;
			OnPropertyChanged();
		}
	}
}
