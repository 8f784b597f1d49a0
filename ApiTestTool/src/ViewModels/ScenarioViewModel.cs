/*
 * Groups a scenario's request, response and test, and shows the request's method and URL as Text.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ApiTestTool.ViewModels;

public sealed class ScenarioViewModel : INotifyPropertyChanged
{
	private ResponseViewModel response;
	private readonly RequestViewModel request;

	public RequestViewModel Request
	{
		get => request;
		init
		{
			request = value;
			// Subscribed in the init accessor, which runs only at construction. Each name the
			// request reports, such as Text, is raised again on this scenario.
			request.ScenarioPropertyChanged += (_, s) => OnPropertyChanged(s.PropertyName);
		}
	}

	public ResponseViewModel Response
	{
		get => response;
		set
		{
			response = value;
			OnPropertyChanged();
		}
	}

	public TestViewModel Test { get; set; }

	public string Text => $"{Request.Method} {Request.Url}";


	public event PropertyChangedEventHandler PropertyChanged;


	private void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
