/*
 * Tests for sending requests and running scenarios against an in-process LocalServer. The send
 * test records what the server received and checks how the response's status, body, headers and
 * cookies are recorded. The Process tests check pass and fail results against a JSON endpoint, and
 * check that a response is stored even when a scenario has no test.
 */
using System.Net;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Services;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Tests;

public class RequestTests
{
    /// <summary>
    /// Answers every request with status 200 and the body {"a":1}.
    /// </summary>
    private static LocalServer JsonServer() => new(context =>
    {
        context.Response.StatusCode = 200;
        context.Response.OutputStream.Write("{\"a\":1}"u8);
    });

    [Fact]
    public async Task Send_DeliversRequestAndRecordsStatusBodyHeadersAndCookies()
    {
        string received = null;
        using var server = new LocalServer(context =>
        {
            // The method, X-Test header, content type and body are joined with spaces so that one
            // assertion covers them all.
            received = $"{context.Request.HttpMethod} {context.Request.Headers["X-Test"]} " +
                       $"{context.Request.ContentType} {new StreamReader(context.Request.InputStream).ReadToEnd()}";
            context.Response.StatusCode = 201;
            context.Response.Headers.Add("X-Reply", "yes");
            context.Response.Headers.Add("Set-Cookie", "session=1");
            context.Response.OutputStream.Write("done"u8);
        });
        var request = new Request
        {
            Method = System.Net.Http.HttpMethod.Put,
            Uri = new Uri(server.Url + "items"),
            Headers = { new Header { Name = "X-Test", Value = "abc" }, new Header { Name = "Content-Type", Value = "application/json" } },
            Body = new Content { Type = ContentType.Json, Value = "{}" }
        };

        var response = await TestServices.Get<IRequestSendService>().Send(request);

        Assert.Equal("PUT abc application/json {}", received);
        Assert.Equal(HttpStatusCode.Created, response.Status);
        Assert.Equal("done", response.Body.Value);
        Assert.Contains(response.Headers, x => x.Name == "X-Reply" && x.Value == "yes");
        // Set-Cookie is expected to move out of Headers and into Cookies.
        Assert.DoesNotContain(response.Headers, x => x.Name == "Set-Cookie");
        Assert.Equal(new[] { "session=1" }, response.Cookies);
    }

    [Fact]
    public async Task Process_PassesOnSameStatusAndPrettyBody()
    {
        using var server = JsonServer();
        // The expected body is given in its Pretty form while the server sends compact JSON, and
        // the scenario is still expected to pass.
        var scenario = new Scenario
        {
            Request = new Request { Uri = new Uri(server.Url) },
            Test = new AssertResponse
            {
                Status = 200,
                Body = new Content { Type = ContentType.Json, Value = "{\"a\":1}".Pretty(out _) }
            }
        };

        // Process both returns the result and records it on Test.Pass.
        Assert.True(await TestServices.Get<ITestRunnerService>().Process(scenario));
        Assert.True(scenario.Test.Pass);
    }

    [Fact]
    public async Task Process_FailsOnOtherStatusAndWithoutTestStillStoresResponse()
    {
        using var server = JsonServer();
        var runner = TestServices.Get<ITestRunnerService>();
        var scenario = new Scenario
        {
            Request = new Request { Uri = new Uri(server.Url) },
            Test = new AssertResponse
            {
                Status = 404,
                Body = new Content { Type = ContentType.Json, Value = "{\"a\":1}".Pretty(out _) }
            }
        };
        var untested = new Scenario { Request = new Request { Uri = new Uri(server.Url) } };

        // An expected status of 404 against the server's 200 fails.
        Assert.False(await runner.Process(scenario));
        // A scenario with no Test returns false, yet its response is still stored with the body
        // exactly as the server sent it.
        Assert.False(await runner.Process(untested));
        Assert.Equal("{\"a\":1}", untested.Response.Body.Value);
    }
}
