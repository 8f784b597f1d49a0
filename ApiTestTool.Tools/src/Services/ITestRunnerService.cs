/*
 * Runs one scenario asynchronously and returns a boolean result.
 */
using System.Threading.Tasks;
using ApiTestTool.Tools.Models;

namespace ApiTestTool.Tools.Services;

public interface ITestRunnerService
{
    public Task<bool> Process(Scenario scenario);
}
