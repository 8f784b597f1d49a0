/*
 * Builds a sequence of test scenarios from a project.
 */
using System.Collections.Generic;
using ApiTestTool.Tools.Models;

namespace ApiTestTool.Tools.Services;

public interface IRequestGeneratorService
{
    public IEnumerable<Scenario> GenerateScenarios(Project project);
}
