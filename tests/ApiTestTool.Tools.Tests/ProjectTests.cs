/*
 * Checks that saving a project to a temporary file and loading it back keeps the scenario's
 * request URI, and keeps each generator setting's value and first list item with the same runtime
 * type.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Services;

namespace ApiTestTool.Tools.Tests;

public class ProjectTests
{
    [Fact]
    public async Task SaveAndLoad_KeepsScenariosAndSettingValueTypes()
    {
        // There is one setting for each scalar data type, and the values are a long, a double, a
        // string and a bool, so a load that changes one to another type shows up in the
        // comparisons.
        var project = new Project
        {
            Scenarios = { new Scenario { Request = new Request { Uri = new Uri("http://localhost/a") } } },
            GeneratorSettings =
            {
                new GeneratorSetting { DataType = DataType.Integer, Value = 5L, List = new List<object> { 1L } },
                new GeneratorSetting { DataType = DataType.Number, Value = 2.5, List = new List<object> { 1.5 } },
                new GeneratorSetting { DataType = DataType.String, Value = "x", List = new List<object> { "y" } },
                new GeneratorSetting { DataType = DataType.Boolean, Value = true, List = new List<object> { false } },
            }
        };
        var service = TestServices.Get<IProjectPersistentService>();
        var file = Path.GetTempFileName();

        await service.SaveProject(file, project);
        var loaded = await service.LoadProject(file);
        // The file is removed before the asserts run, so a failed assertion doesn't leave it
        // behind.
        File.Delete(file);

        Assert.Equal(new Uri("http://localhost/a"), loaded.Scenarios.Single().Request.Uri);
        // Boxed values compare by type as well as value, so 5L matches only if it loads back as a
        // long, not as an int or a double.
        Assert.Equal(new object[] { 5L, 2.5, "x", true }, loaded.GeneratorSettings.Select(x => x.Value));
        Assert.Equal(new object[] { 1L, 1.5, "y", false }, loaded.GeneratorSettings.Select(x => x.List[0]));
    }
}
