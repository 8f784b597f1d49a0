/*
 * Holds one request's URL, method, content type, headers, body and send command. Besides the usual
 * PropertyChanged, it raises ScenarioPropertyChanged with the name of the owning scenario's Text
 * property. The scenario forwards that as its own change, because its Text is built from Method
 * and Url.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.ViewModels;

public sealed class RequestViewModel : INotifyPropertyChanged
{
	private string url;
	private HttpMethod method;
	private ContentType contentType;


	public string Url
	{
		get => url;
		set
		{
			// Only ScenarioPropertyChanged is raised here, so Url itself sends no PropertyChanged.
			url = value;
			ScenarioPropertyChanged?.Invoke(this, new(nameof(ScenarioViewModel.Text)));
		}
	}


	public ObservableCollection<HeaderViewModel> Headers { get; init; } = new();

	public string Body { get; set; }
	public HeaderViewModel SelectedHeader { get; set; }


	public HttpMethod Method
	{
		get => method;
		// Method is part of the scenario's Text too, so the scenario refreshes Text as for Url.
		set
		{
			method = value;
			OnPropertyChanged();
			ScenarioPropertyChanged?.Invoke(this, new(nameof(ScenarioViewModel.Text)));
		}
	}


	public ContentType ContentType
	{
		get => contentType;
		set
		{
			contentType = value;
			OnPropertyChanged();
		}
	}


	public ICommand SendCommand { get; set; }


	public event PropertyChangedEventHandler PropertyChanged;
	public event PropertyChangedEventHandler ScenarioPropertyChanged;


	private void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
