/*
 * Converts between the response view model and the Response model. Cookies are stored as
 * "name=value" strings and split back into pairs for display. The body is pretty-formatted, and
 * the content type detected while formatting is discarded.
 */
using System.Linq;
using ApiTestTool.Extensions;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Utils;
using ApiTestTool.ViewModels;

namespace ApiTestTool.Adapters
{
    public static class ResponseAdapter
    {
        public static Response Convert(ResponseViewModel viewModel)
        {
            // The content type of the body is left unset.
            return new Response
            {
                Status = viewModel.Status,
                Body = new Content { Value = viewModel.Body },
                Headers = viewModel.Headers.Select(x => new Header { Name = x.Name, Value = x.Value }).ToList(),
                Cookies = viewModel.Cookies.Select(x => $"{x.Name}={x.Value}").ToList(),
            };
        }

        public static ResponseViewModel Convert(Response response)
        {
            if (response == null)
            {
                // A missing response produces an empty view model.
                return new ResponseViewModel();
            }

            return new ResponseViewModel
            {
                Status = response.Status,
                Body = PrettyFormater.Pretty(response.Body.Value, out var _),
                Cookies = response.Cookies.Select(x =>
                {
                    // Splitting into at most two parts keeps any further '=' in the value, so
                    // "a=b=c" gives Name "a" and Value "b=c".
                    var split = x.Split('=', 2);
                    return new HeaderViewModel { Name = split[0], Value = split[1] };
                }).ToObserable(),
                Headers = response.Headers.Select(x => new HeaderViewModel { Name = x.Name, Value = x.Value }).ToObserable()
            };
        }
    }
}
