/*
 * Maps between the request editor's view model and the Request model that gets sent. Toward the
 * model, the URL text becomes a Uri, the method is converted, headers are copied, and a body is
 * attached only when its text is non-empty. Toward the view model, a missing body becomes empty
 * text with the JSON content type, and a send command is bound to the given window.
 */
using System.Linq;
using ApiTestTool.Extensions;
using ApiTestTool.Tools.Enums;
using ApiTestTool.ViewModels;
using ApiTestTool.Windows;
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Models;

namespace ApiTestTool.Adapters
{
    public static class RequestAdapter
    {
        public static Request Convert(RequestViewModel viewModel)
        {
            // Body stays null unless there is body text, so an empty editor sends no content.
            Content content = default;
            if (!viewModel.Body.IsNullOrEmpty())
            {
                content = new Content
                {
                    Type = viewModel.ContentType,
                    Value = viewModel.Body
                };
            }

            // The Uri constructor throws on URL text that is malformed or relative.
            return new Request
            {
                Uri = new System.Uri(viewModel.Url),
                Method = HttpMethodConvert.Convert(viewModel.Method),
                Body = content,
                Headers = viewModel.Headers.Select(x => new Header { Name = x.Name, Value = x.Value }).ToList(),
            };
        }

        public static RequestViewModel Convert(Request request, MainWindow window)
        {
            // The send command can always execute, because its canExecute returns true.
            return new RequestViewModel
            {
                Body = request.Body?.Value ?? string.Empty,
                ContentType = request.Body?.Type ?? ContentType.Json,
                Method = HttpMethodConvert.Convert(request.Method),
                Url = request.Uri.ToString(),
                SendCommand = new CommunityToolkit.Mvvm.Input.AsyncRelayCommand(() => window.SendSelectedScenario(), () => true),
                Headers = request.Headers.Select(x => new HeaderViewModel { Name = x.Name, Value = x.Value }).ToObserable()
            };
        }
    }
}
