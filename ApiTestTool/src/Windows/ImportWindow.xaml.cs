using System.Windows;
using ApiTestTool.ViewModels;

namespace ApiTestTool.Windows;

/// <summary>
/// Asks for the URL of an OpenAPI document; only a URL confirmed with Import counts.
/// </summary>
public partial class ImportWindow
{
	public ImportWindow()
	{
		InitializeComponent();
		ViewModel = new ImportViewModel();
	}

	public ImportViewModel ViewModel
	{
		get => (ImportViewModel)DataContext;
		private set => DataContext = value;
	}

	public bool Confirmed { get; private set; }

	protected override void OnShowing()
	{
		Confirmed = false;
	}

	private void Import_OnClick(object sender, RoutedEventArgs e)
	{
		Confirmed = true;
		Hide();
	}
}
