/*
 * One test case: the request to send, the last response received, and optional expectations.
 */
namespace ApiTestTool.Tools.Models;

public class Scenario
{
    public Request Request { get; set; }

    public Response Response { get; set; }

    public AssertResponse Test { get; set; }

    public string Description { get; set; }
}
