using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ApiTestTool.ViewModels.GeneratorSettings;

/// <summary>
/// Holds the generator settings list and the selection, which notifies since the window sets it
/// from code.
/// </summary>
public class GeneratorSettingsWindowViewModel : INotifyPropertyChanged
{
	private GeneratorSettingViewModel selectedItem;

	public event PropertyChangedEventHandler PropertyChanged;

	public void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public ObservableCollection<GeneratorSettingViewModel> Items { get; set; } = new();

	public GeneratorSettingViewModel SelectedItem
	{
		get => selectedItem;
		set
		{
			selectedItem = value;
			OnPropertyChanged();
		}
	}
}
