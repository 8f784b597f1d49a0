/*
 * Bindable view model for one property and its nested properties; it raises a change notification
 * only when Setting is replaced.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ApiTestTool.Tools.Enums;
using ApiTestTool.ViewModels.GeneratorSettings;

namespace ApiTestTool.ViewModels.Api;

/// <summary>
/// One property of a model, parameter or body, with the generator setting chosen for it.
/// </summary>
public class ApiModelPropertyViewModel : INotifyPropertyChanged
{
	private GeneratorSettingViewModel setting;

	public Guid Id { get; set; }
	public string Name { get; set; }
	public DataType DataType { get; set; }
	/// <summary>
	/// Only Setting raises PropertyChanged; replacing Id, Name, DataType or the Properties
	/// collection is not announced to bindings.
	/// </summary>
	public ObservableCollection<ApiModelPropertyViewModel> Properties { get; set; } = new();

	public GeneratorSettingViewModel Setting
	{
		get => setting;
		set
		{
			setting = value;
			OnPropertyChanged();
		}
	}

	public event PropertyChangedEventHandler PropertyChanged;

	[NotifyPropertyChangedInvocator]
	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		// CallerMemberName fills in the calling member's name, so the Setting setter reports
		// "Setting".
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
