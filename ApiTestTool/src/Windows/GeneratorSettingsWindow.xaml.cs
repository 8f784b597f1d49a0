using System;
using System.Linq;
using System.Windows;
using ApiTestTool.Adapters;
using ApiTestTool.Extensions;
using ApiTestTool.Services;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.ViewModels.GeneratorSettings;

namespace ApiTestTool.Windows;

/// <summary>
/// Edits the project's generator settings; a setting that some property uses keeps its data type.
/// </summary>
public partial class GeneratorSettingsWindow
{
	private readonly IProjectHandlerService projectHandlerService;

	public GeneratorSettingsWindow(IProjectHandlerService projectHandlerService)
	{
		this.projectHandlerService = projectHandlerService;

		InitializeComponent();
	}

	private GeneratorSettingsWindowViewModel ViewModel
	{
		get => (GeneratorSettingsWindowViewModel)DataContext;
		set => DataContext = value;
	}

	protected override void OnShowing()
	{
		ViewModel = new GeneratorSettingsWindowViewModel
		{
			Items = projectHandlerService.Project.GeneratorSettings.Select(setting =>
			{
				var viewModel = GeneratorSettingAdapter.Convert(setting);
				viewModel.CanEditDataType = projectHandlerService.GetCountOfUsageSetting(setting.Id) == 0;
				return viewModel;
			}).ToObserable(),
		};
	}

	/// <summary>
	/// A value that doesn't parse as its data type makes the adapter throw; the window then stays
	/// open with the message.
	/// </summary>
	protected override bool OnHiding()
	{
		try
		{
			projectHandlerService.Project.GeneratorSettings = ViewModel.Items.Select(GeneratorSettingAdapter.Convert).ToList();
			return true;
		}
		catch (Exception exception)
		{
			MessageBox.Show(exception.Message);
			return false;
		}
	}

	private void AddSetting_OnClick(object sender, RoutedEventArgs e)
	{
		var viewModel = GeneratorSettingAdapter.Convert(new GeneratorSetting());
		ViewModel.Items.Add(viewModel);
		ViewModel.SelectedItem = viewModel;
	}

	private void DeleteSetting_OnClick(object sender, RoutedEventArgs e)
	{
		ViewModel.Items.Remove(ViewModel.SelectedItem);
	}
}
