/*
 * Everything a project holds: test scenarios, the API description and generator settings, each
 * starting empty rather than null.
 */
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Models.Api;

namespace ApiTestTool.Tools.Models;

public class Project
{
    public IList<Scenario> Scenarios { get; set; } = new List<Scenario>();

    public Api.Api Api { get; set; } = new();
    
    public IList<GeneratorSetting> GeneratorSettings { get; set; } = new List<GeneratorSetting>();
}
