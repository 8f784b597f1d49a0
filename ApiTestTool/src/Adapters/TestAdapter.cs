/*
 * Maps a scenario's expected response between the test view model and AssertResponse. An empty
 * body means there is no assertion: it is stored as null, and a null assertion comes back as a
 * blank test view model that still has its command.
 */
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Utils;
using ApiTestTool.ViewModels;
using ApiTestTool.Windows;

namespace ApiTestTool.Adapters
{
    public static class TestAdapter
    {
        public static AssertResponse Convert(TestViewModel viewModel)
        {
            // Status and Pass are dropped along with the empty body.
            if (viewModel.Body.IsNullOrEmpty())
            {
                return null;
            }
            return new AssertResponse
            {
                Status = viewModel.Status,
                Body = new Content
                {
                    Value = viewModel.Body,
                    Type = viewModel.ContentType
                },
                Pass = viewModel.Pass
            };
        }

        public static TestViewModel Convert(AssertResponse response, MainWindow mainWindow)
        {
            if (response == null)
            {
                return new TestViewModel
                {
                    SendCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(() => mainWindow.TestSelectedScenario(), () => true),
                };
            }

            // Pretty returns the formatted body and also reports the detected type, which replaces
            // the stored content type.
            return new TestViewModel
            {
                Status = response.Status,
                Body = PrettyFormater.Pretty(response.Body.Value, out var type),
                ContentType = type,
                Pass = response.Pass,
                SendCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(() => mainWindow.TestSelectedScenario(), () => true),
            };
        }
    }
}
