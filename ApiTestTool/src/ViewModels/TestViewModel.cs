/*
 * Holds a scenario's test body, its content type, a Status that starts at 200, and the pass result
 * with its label.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Utils;
using CommunityToolkit.Mvvm.Input;

namespace ApiTestTool.ViewModels;

public class TestViewModel : INotifyPropertyChanged
{
	private string body;
	private ContentType contentType;
	private bool pass;

	public ContentType ContentType
	{
		get => contentType;
		set
		{
			contentType = value;
			OnPropertyChanged();
		}
	}

	public string Body
	{
		get => body;
		set
		{
			// The body is stored as returned by the Pretty extension, which also reports a content
			// type. ContentType is updated only when that differs, so no redundant change event is
			// raised.
			body = value.Pretty(out var detectedContentType);
			OnPropertyChanged();
			if (detectedContentType != ContentType)
				ContentType = detectedContentType;
		}
	}

	public ICommand SendCommand { get; init; }
	public int Status { get; set; } = 200;

	public bool Pass
	{
		get => pass;
		set
		{
			pass = value;
			OnPropertyChanged();
			OnPropertyChanged(nameof(PassText));
		}
	}

	public string PassText => Pass ? "Passed" : "Invalid";

	public event PropertyChangedEventHandler PropertyChanged;

	[NotifyPropertyChangedInvocator]
	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
