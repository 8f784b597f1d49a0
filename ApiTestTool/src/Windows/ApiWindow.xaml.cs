/*
 * Window code that mirrors the project's API as view models for editing and writes the edits back.
 * Refresh rebuilds the model and endpoint view models from the project when the window shows and
 * after an import. WriteSettings copies the choices back when the window hides and before requests
 * are generated. Generated scenarios are appended to the project, and then the refresh action
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ApiTestTool.Adapters;
using ApiTestTool.Services;
using ApiTestTool.Tools.Adapters;
using ApiTestTool.Tools.Services;
using ApiTestTool.ViewModels.Api;
using Microsoft.OpenApi.Models;
using Microsoft.Win32;

namespace ApiTestTool.Windows;

/// <summary>
/// Imports an OpenAPI document into the project, lets a generator setting be chosen for each
/// property of its models and endpoints, and generates requests from them.
/// </summary>
public partial class ApiWindow
{
	private readonly IProjectHandlerService projectHandlerService;
	private readonly IOpenAPILoaderService openApiLoaderService;
	private readonly IRequestGeneratorService requestGeneratorService;
	private readonly ImportWindow importWindow;

	/// <summary>
	/// Set by SetRefreshAction; until it is set, generating requests updates no other window.
	/// </summary>
	private Action refreshAction;
	private List<ApiModelViewModel> models = new();
	private List<ApiEndpointViewModel> endpoints = new();

	public ApiWindow(IProjectHandlerService projectHandlerService, IOpenAPILoaderService openApiLoaderService,
		IRequestGeneratorService requestGeneratorService, ImportWindow importWindow)
	{
		this.projectHandlerService = projectHandlerService;
		this.openApiLoaderService = openApiLoaderService;
		this.requestGeneratorService = requestGeneratorService;
		this.importWindow = importWindow;

		InitializeComponent();
	}

	/// <summary>
	/// Runs after requests are generated, so the main window shows them.
	/// </summary>
	public void SetRefreshAction(Action action)
	{
		refreshAction = action;
	}

	protected override void OnShowing()
	{
		Refresh();
	}

	protected override bool OnHiding()
	{
		// Choices made in the window reach the project every time it hides.
		WriteSettings();
		return true;
	}

	private void Refresh()
	{
		var api = projectHandlerService.Project.Api;
		// One converted settings list is shared by every model and endpoint view model built
		// below.
		var settings = projectHandlerService.Project.GeneratorSettings.Select(GeneratorSettingAdapter.Convert).ToList();

		models = api.Models.Select(x => ApiModelViewModelAdapter.Convert(x, settings)).ToList();
		endpoints = api.Groups.SelectMany(x => x.Endpoints).Select(x => ApiModelViewModelAdapter.Convert(x, settings)).ToList();
		ItemsListBox.ItemsSource = models.Concat(endpoints).ToList();
	}

	/// <summary>
	/// The lists are built from the project's API in the same order, so they are matched by
	/// position.
	/// </summary>
	private void WriteSettings()
	{
		var api = projectHandlerService.Project.Api;

		// Zip stops at the shorter list, so pairs exist only while both sides have entries.
		foreach (var (viewModel, model) in models.Zip(api.Models))
			ApiModelViewModelAdapter.Combinate(viewModel, model);

		foreach (var (viewModel, endpoint) in endpoints.Zip(api.Groups.SelectMany(x => x.Endpoints)))
			ApiModelViewModelAdapter.Combinate(viewModel, endpoint);
	}

	private void Import(OpenApiDocument document)
	{
		// The new API replaces the old one, and Refresh rebuilds from it without calling
		// WriteSettings, so unwritten choices for the previous API are dropped.
		projectHandlerService.Project.Api = ApiAdapter.Convert(document);
		Refresh();
	}

	private async void ImportFromFile_OnClick(object sender, RoutedEventArgs e)
	{
		var openFileDialog = new OpenFileDialog
		{
			Filter = "OpenAPI document (*.json;*.yaml;*.yml)|*.json;*.yaml;*.yml|All files (*.*)|*.*",
		};

		// Any result other than true, including null, stops here.
		if (openFileDialog.ShowDialog() != true)
			return;

		Import(await openApiLoaderService.LoadFromFile(openFileDialog.FileName));
	}

	private async void ImportFromUrl_OnClick(object sender, RoutedEventArgs e)
	{
		importWindow.ShowBetterDialog();
		// Nothing is loaded unless the dialog was confirmed.
		if (!importWindow.Confirmed)
			return;

		Import(await openApiLoaderService.LoadFromURL(importWindow.ViewModel.Url));
	}

	private void GenerateRequests_OnClick(object sender, RoutedEventArgs e)
	{
		// Pending choices are written first so the generator sees them.
		WriteSettings();

		foreach (var scenario in requestGeneratorService.GenerateScenarios(projectHandlerService.Project))
			projectHandlerService.Project.Scenarios.Add(scenario);

		refreshAction?.Invoke();
	}

	private void Properties_OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
	{
		// Selection is ignored while a model is selected; for an endpoint, a node that is not a
		// property sets SelectedProperty to null.
		if (ItemsListBox.SelectedItem is ApiEndpointViewModel item)
			item.SelectedProperty = e.NewValue as ApiModelPropertyViewModel;
	}
}
