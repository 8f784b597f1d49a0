/*
 * Holds a received response's status, body, headers and cookies for display. Only Status and Body
 * notify; the header and cookie collections notify through their own changes.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;

namespace ApiTestTool.ViewModels;

public sealed class ResponseViewModel : INotifyPropertyChanged
{
	private string body;
	private HttpStatusCode status;

	/// <summary>
	/// Shows the numeric code and the enum name, e.g. HttpStatusCode.NotFound gives "404 -
	/// NotFound". The Status setter raises this too.
	/// </summary>
	public string StatusText => $"{(int)status} - {status}";

	public ObservableCollection<HeaderViewModel> Headers { get; set; } = new();
	public ObservableCollection<HeaderViewModel> Cookies { get; set; } = new();


	public HttpStatusCode Status
	{
		get => status;
		set
		{
			status = value;
			OnPropertyChanged();
			OnPropertyChanged(nameof(StatusText));
		}
	}

	public string Body
	{
		get => body;
		set
		{
			body = value;
			OnPropertyChanged();
		}
	}


	public event PropertyChangedEventHandler PropertyChanged;

	private void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
