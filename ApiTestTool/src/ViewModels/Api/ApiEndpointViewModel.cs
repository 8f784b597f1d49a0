/*
 * Describes one API endpoint for the endpoint editor: its method, URL, model properties and the
 * full list of generator settings. Selecting a property rebuilds FilteredSettings so it holds the
 * shared None entry plus only those settings whose DataType equals
 * DataTypeUtils.GetOperativeDataType of that property's DataType. Title and ToString both give the
 * method and URL.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Utils;
using ApiTestTool.ViewModels.GeneratorSettings;

namespace ApiTestTool.ViewModels.Api;

public class ApiEndpointViewModel : INotifyPropertyChanged
{
	private ApiModelPropertyViewModel selectedProperty;

	public HttpMethod Method { get; set; }
	public string Url { get; set; }

	public IList<GeneratorSettingViewModel> Settings { get; set; }

	public ApiModelPropertyViewModel SelectedProperty
	{
		get => selectedProperty;
		set
		{
			selectedProperty = value;

			OnPropertyChanged();

			if (selectedProperty is not null)
			{
				// The property's Setting is saved here and written back after the rebuild, so any
				// change to it while FilteredSettings is cleared and refilled is undone.
				var lastSetting = selectedProperty.Setting;
				FilteredSettings.Clear();
				FilteredSettings.Add(GeneratorSettingViewModel.None);

				foreach (GeneratorSettingViewModel setting in Settings.Where(x =>
					         x.DataType == DataTypeUtils.GetOperativeDataType(selectedProperty.DataType)))
					FilteredSettings.Add(setting);

				selectedProperty.Setting = lastSetting;
			}
		}
	}
	public string Title => ToString();

	public event PropertyChangedEventHandler PropertyChanged;

	[NotifyPropertyChangedInvocator]
	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public override string ToString()
	{
		return $"{Method} {Url}";
	}

	public ObservableCollection<ApiModelPropertyViewModel> Properties { get; set; } = new();
	public ObservableCollection<GeneratorSettingViewModel> FilteredSettings { get; set; } = new();
}
