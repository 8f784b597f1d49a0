using System.Net.Http;
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Models;

namespace ApiTestTool.Tools.Services;

/// <summary>
/// Sends one prepared request and records status, body, headers and cookies. Request and response
/// headers are recorded, but content headers are not.
/// </summary>
public class RequestSendService : IRequestSendService
{
    private const string SetCookie = "set-cookie";
    private readonly HttpClient httpClient = new();

    public async Task<Response> Send(Request request)
    {
        var httpRequest = new HttpRequestMessage(request.Method, request.Uri);

        // Only the headers listed on the request are sent. Content headers, such as the content
        // type, can't be request headers, so they go on the content below.
        httpRequest.Headers.Clear();
        var contentHeaders = new List<Header>();
        foreach (var header in request.Headers)
        {
            try
            {
                httpRequest.Headers.Add(header.Name, header.Value);
            }
            catch (InvalidOperationException)
            {
                contentHeaders.Add(header);
            }
        }

        if (request.Body != null)
        {
            // The content type comes from the Display description of the body type, so every
            // content type needs one.
            httpRequest.Content = new StringContent(request.Body.Value, System.Text.Encoding.UTF8,
                request.Body.Type.ToDescription());
        }

        // A listed content header replaces the one the body was made with; without a body it goes
        // on empty content.
        foreach (var group in contentHeaders.GroupBy(x => x.Name, StringComparer.OrdinalIgnoreCase))
        {
            httpRequest.Content ??= new ByteArrayContent([]);
            httpRequest.Content.Headers.Remove(group.Key);
            httpRequest.Content.Headers.Add(group.Key, group.Select(x => x.Value));
        }

        var httpResponse = await httpClient.SendAsync(httpRequest);

        var response = new Response
        {
            Status = httpResponse.StatusCode,
            Body = new Content
            {
                Value = await httpResponse.Content.ReadAsStringAsync()
            }
        };

        // Each value of a multi-valued header becomes its own entry.
        foreach (var (key, values) in httpResponse.Headers)
        {
            foreach (var value in values)
            {
                // Header names are case-insensitive, so the comparison is done in lower case.
                // Set-Cookie values go to Cookies instead of Headers.
                if (key.ToLower() == SetCookie)
                {
                    response.Cookies.Add(value);
                    continue;
                }

                response.Headers.Add(new Header{Name = key, Value = value});
            }
        }

        return response;
    }
}
