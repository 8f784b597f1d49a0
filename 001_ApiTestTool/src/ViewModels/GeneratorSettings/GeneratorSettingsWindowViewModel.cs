using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ApiTestTool.ViewModels.GeneratorSettings;

/// <summary>
/// Holds the generator settings list and the selection; it does not implement
/// INotifyPropertyChanged.
/// </summary>
public class GeneratorSettingsWindowViewModel
{
	public event PropertyChangedEventHandler PropertyChanged;

	public void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public ObservableCollection<GeneratorSettingViewModel> Items { get; set; } = new();

	public GeneratorSettingViewModel SelectedItem { get; set; }
}
