/*
 * Holds the expected status and body for a scenario, plus the Pass result that TestRunnerService
 * writes.
 */
namespace ApiTestTool.Tools.Models;

public class AssertResponse
{
    public int Status { set; get; }
    
    public Content Body { set; get; }
    
    public bool Pass { set; get; }
}
