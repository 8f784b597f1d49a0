/*
 * Turns the project's scenarios into view models, and its handlers add, remove, duplicate, send
 * and test them, and load or save the project through the injected services. Adapters convert
 * between models and view models both ways. Refresh builds the list from
 * projectHandlerService.Project, and the save handlers copy the list back into it before writing.
 * Send and test act on the selected scenario and write the response into its view model.
 */
using System;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ApiTestTool.Adapters;
using ApiTestTool.Services;
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Services;
using ApiTestTool.ViewModels;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;

namespace ApiTestTool.Windows;

public partial class MainWindow
{
	private readonly ApiWindow apiWindow;
	private readonly GeneratorSettingsWindow generatorSettingsWindow;

	private readonly ImportWindow importWindow;
	private readonly IProjectHandlerService projectHandlerService;

	private readonly IRequestSendService requestSendService;
	private readonly ITestRunnerService testRunnerService;

	public MainWindow(IRequestSendService requestSendService, IProjectHandlerService projectHandlerService,
		ITestRunnerService testRunnerService, ImportWindow importWindow, GeneratorSettingsWindow generatorSettingsWindow,
		ApiWindow apiWindow)
	{
		this.requestSendService = requestSendService;
		this.projectHandlerService = projectHandlerService;
		this.testRunnerService = testRunnerService;
		this.importWindow = importWindow;
		this.generatorSettingsWindow = generatorSettingsWindow;
		this.apiWindow = apiWindow;

		InitializeComponent();
		Refresh();
	}

	/// <summary>
	/// Empty until a file is chosen in Load or Save As; while it is empty, Save goes to Save As.
	/// </summary>
	private string ProjectFileName { get; set; } = string.Empty;

	private MainWindowsViewModel ViewModel
	{
		get => (MainWindowsViewModel)DataContext;
		set => DataContext = value;
	}

	public void Refresh()
	{
		// Replaces the whole DataContext, so the selection starts empty and any view model change
		// not yet copied into Project.Scenarios by a save is lost.
		ViewModel = new MainWindowsViewModel
		{
			Items = new(projectHandlerService.Project.Scenarios.Select(x => ScenarioAdapter.Convert(x, this))),
		};
	}

	/// <summary>
	/// Runs on the item selected when the command fires, and its response goes to that scenario even
	/// if the selection changes meanwhile.
	/// </summary>
	public async Task SendSelectedScenario()
	{
		var scenarioViewModel = ViewModel.SelectedItem;
		var requestViewModel = scenarioViewModel.Request;

		// The request view model is converted to a model for the send service, and the returned
		// response is converted back for display.
		var response = await requestSendService.Send(RequestAdapter.Convert(requestViewModel));
		scenarioViewModel.Response = ResponseAdapter.Convert(response);
	}

	private void RequestAdd_OnClick(object sender, RoutedEventArgs e)
	{
		// Both commands act on whatever is selected when they run, which is why the new scenario
		// is selected right after it is added.
		var scenarioViewModel = new ScenarioViewModel
		{
			Request = new()
			{
				SendCommand = new AsyncRelayCommand(async () =>
				{
					await SendSelectedScenario();
				}, () => true),
			},
			Response = new(),
			Test = new() { SendCommand = new AsyncRelayCommand(TestSelectedScenario) },
		};

		ViewModel.Items.Add(scenarioViewModel);
		ViewModel.SelectedItem = scenarioViewModel;
	}

	private void RequestDelete_OnClick(object sender, RoutedEventArgs e)
	{
		ViewModel.Items.Remove(ViewModel.SelectedItem);
		// Selects the first remaining scenario, or null once the list is empty.
		ViewModel.SelectedItem = ViewModel.Items.FirstOrDefault();
	}

	private void RequestDuplicate_OnClick(object sender, RoutedEventArgs e)
	{
		// A JSON round trip of the converted model yields new objects, so the copy shares no state
		// with the original. The copy is added but not selected.
		string serialized = JsonSerializer.Serialize(ScenarioAdapter.Convert(ViewModel.SelectedItem));
		var scenario = JsonSerializer.Deserialize<Tools.Models.Scenario>(serialized);
		ViewModel.Items.Add(ScenarioAdapter.Convert(scenario, this));
	}

	private async void LoadProject_OnClick(object sender, RoutedEventArgs e)
	{
		var openFileDialog = new OpenFileDialog
		{
			Filter = "ApiTestTool Project (*.attp)|*.attp|All files (*.*)|*.*",
		};

		bool? result = openFileDialog.ShowDialog();
		// Cancelling or closing the dialog leaves the file name and project as they are.
		if (result != true)
			return;

		ProjectFileName = openFileDialog.FileName;
		await projectHandlerService.LoadProject(ProjectFileName);
		Refresh();
	}

	private async void SaveProject_OnClick(object sender, RoutedEventArgs e)
	{
		if (ProjectFileName.IsNullOrEmpty())
		{
			SaveProjectAs_OnClick(sender, e);
			return;
		}

		// Edits live only in the view models, so they are copied into the project before it is
		// written.
		projectHandlerService.Project.Scenarios = ViewModel.Items.Select(ScenarioAdapter.Convert).ToList();

		await projectHandlerService.SaveProject(ProjectFileName);
	}

	private async void SaveProjectAs_OnClick(object sender, RoutedEventArgs e)
	{
		var saveFileDialog = new SaveFileDialog
		{
			Filter = "ApiTestTool Project (*.attp)|*.attp|All files (*.*)|*.*",
		};

		bool? result = saveFileDialog.ShowDialog();
		if (result != true)
			return;

		ProjectFileName = saveFileDialog.FileName;
		projectHandlerService.Project.Scenarios = ViewModel.Items.Select(ScenarioAdapter.Convert).ToList();

		await projectHandlerService.SaveProject(ProjectFileName);
	}

	protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
	{
		base.OnClosing(e);

		importWindow.Terminate();
		apiWindow.Terminate();
		generatorSettingsWindow.Terminate();
	}

	private void AddProject_OnClick(object sender, RoutedEventArgs e)
	{
		projectHandlerService.NewProject();
		Refresh();
	}

	private void OpenGeneratorSettingsWindow_OnClick(object sender, RoutedEventArgs e)
	{
		generatorSettingsWindow.ShowBetterDialog();
	}

	private void OpenApiWindow_OnClick(object sender, RoutedEventArgs e)
	{
		// Passes Refresh to the API window as its refresh action before showing it.
		apiWindow.SetRefreshAction(Refresh);
		apiWindow.ShowBetterDialog();
	}

	public async Task TestSelectedScenario()
	{
		// The test runs on a converted copy; its response and result are copied back to the tested
		// view model afterwards.
		var scenarioViewModel = ViewModel.SelectedItem;
		var scenario = ScenarioAdapter.Convert(scenarioViewModel);

		// Process is awaited before the copy's Response is read back.
		bool isPassed = await testRunnerService.Process(scenario);
		scenarioViewModel.Response = ResponseAdapter.Convert(scenario.Response);
		scenarioViewModel.Test.Pass = isPassed;
	}

	/// <summary>
	/// Tests run one after another, each awaited. Scenarios whose converted Test is null are
	/// skipped and keep their old response and result. E.g. 5 scenarios, 3 with tests and 2
	/// passing, give "Total scenarios with testing 3 from 5" and "Passed 2/3".
	/// </summary>
	private async void TestAllScenarios_OnClick(object sender, RoutedEventArgs e)
	{
		int totalCount = ViewModel.Items.Count;
		int runningTestsCount = 0;
		int passedTestsCount = 0;

		foreach (ScenarioViewModel scenarioViewModel in ViewModel.Items)
		{
			var scenario = ScenarioAdapter.Convert(scenarioViewModel);

			if (scenario.Test is null)
				continue;

			++runningTestsCount;

			bool isPassed = await testRunnerService.Process(scenario);

			if (isPassed)
				++passedTestsCount;

			scenarioViewModel.Response = ResponseAdapter.Convert(scenario.Response);
			scenarioViewModel.Test.Pass = isPassed;
		}

		MessageBox.Show
		(
			$"Total scenarios with testing {runningTestsCount} from {totalCount}\n" +
			$"Passed {passedTestsCount}/{runningTestsCount}"
		);
	}
}
