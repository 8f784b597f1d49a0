/*
 * Converts a whole scenario by handing its request, response and test parts to their adapters. The
 * window is passed to the request and test conversions so that their commands act on it.
 */
using ApiTestTool.Tools.Models;
using ApiTestTool.ViewModels;
using ApiTestTool.Windows;

namespace ApiTestTool.Adapters
{
    public static class ScenarioAdapter
    {
        public static Scenario Convert(ScenarioViewModel viewModel)
        {
            // Test is null when the test body is empty.
            return new Scenario 
            { 
                Request = RequestAdapter.Convert(viewModel.Request),
                Response = ResponseAdapter.Convert(viewModel.Response),
                Test = TestAdapter.Convert(viewModel.Test)
            };
        }

        public static ScenarioViewModel Convert(Scenario scenario, MainWindow window)
        {
            return new ScenarioViewModel
            {
                Request = RequestAdapter.Convert(scenario.Request, window),
                Response = ResponseAdapter.Convert(scenario.Response),
                Test = TestAdapter.Convert(scenario.Test, window)
            };
        }
    }
}
