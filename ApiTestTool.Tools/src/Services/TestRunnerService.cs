/*
 * Runs one scenario: it sends the request through IRequestSendService and stores the response on
 * the scenario. When expectations exist, it reformats the body and compares status, type and text
 * against them.
 */
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Services;

internal class TestRunnerService : ITestRunnerService
{
    private readonly IRequestSendService requestSendService;

    public TestRunnerService(IRequestSendService requestSendService)
    {
        this.requestSendService = requestSendService;
    }

    public async Task<bool> Process(Scenario scenario)
    {
        var response = await requestSendService.Send(scenario.Request);
        scenario.Response = response;

        // Without expectations, the raw response is kept unformatted and the run reports false.
        if (scenario.Test == null)
        {
            return false;
        }

        // The body is replaced by PrettyFormater's output and the type it reports, and these are
        // what the expected body is compared against.
        scenario.Response.Body.Value =
            PrettyFormater.Pretty(scenario.Response.Body.Value, out var type);
        scenario.Response.Body.Type = type;

        // All three checks must hold: status code, then content type, then exact body text. The &&
        // stops the comparison at the first mismatch.
        scenario.Test.Pass = scenario.Test.Status == (int)response.Status;
        scenario.Test.Pass = scenario.Test.Pass && scenario.Test.Body.Type == response.Body.Type;
        scenario.Test.Pass = scenario.Test.Pass && scenario.Test.Body.Value == response.Body.Value;

        return scenario.Test.Pass;
    }
}
