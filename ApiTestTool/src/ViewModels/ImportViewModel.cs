/*
 * Holds the URL to import from, and a helper that raises PropertyChanged for a given or calling
 * member name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ApiTestTool.ViewModels;

public class ImportViewModel
{
	public string Url { get; set; }


	public event PropertyChangedEventHandler PropertyChanged;

	public void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}
