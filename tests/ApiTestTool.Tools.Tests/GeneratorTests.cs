/*
 * Tests for the generators and for request generation, with both taken from the test service
 * container. The first two tests check each generator's output and failure rules through Generate,
 * which stamps the type and data type onto the setting before picking the one matching generator.
 * The third test imports api.json, attaches settings to the endpoint parameters and to Pet's
 * properties, and checks the URL, headers and JSON body of the generated scenarios.
 */
using System.Text.Json;
using ApiTestTool.Tools.Adapters;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Services;

namespace ApiTestTool.Tools.Tests;

public class GeneratorTests
{
    private static object Generate(GeneratorType type, DataType dataType, GeneratorSetting setting)
    {
        setting.Type = type;
        setting.DataType = dataType;
        // Single throws if no generator, or more than one, is registered for the pair.
        return TestServices.Get<IEnumerable<IGenerator>>()
            .Single(x => x.Type == type && x.DataType == dataType)
            .GenerateValue(setting);
    }

    [Fact]
    public void Generators_GiveValuesWithinTheirRules()
    {
        // Constant returns the setting's Value, with integers as long and numbers as double.
        Assert.Equal(5L, Generate(GeneratorType.Constant, DataType.Integer, new() { Value = 5L }));
        Assert.Equal(2.5, Generate(GeneratorType.Constant, DataType.Number, new() { Value = 2.5 }));
        Assert.Equal("x", Generate(GeneratorType.Constant, DataType.String, new() { Value = "x" }));
        Assert.Equal(true, Generate(GeneratorType.Constant, DataType.Boolean, new() { Value = true }));

        // Select picks from List; with two entries, either one may come back.
        Assert.Contains(Generate(GeneratorType.Select, DataType.Integer, new() { List = new List<object> { 1L, 2L } }),
            new object[] { 1L, 2L });
        Assert.Equal(1.5, Generate(GeneratorType.Select, DataType.Number, new() { List = new List<object> { 1.5 } }));
        Assert.Equal("a", Generate(GeneratorType.Select, DataType.String, new() { List = new List<object> { "a" } }));
        Assert.Equal(false, Generate(GeneratorType.Select, DataType.Boolean, new() { List = new List<object> { false } }));

        // With Min 1 and Max 3 only 1 or 2 are accepted, so the upper bound is excluded; the
        // string range below reads Min and Max the same way, as lengths.
        Assert.InRange((long)Generate(GeneratorType.Range, DataType.Integer, new() { Min = 1, Max = 3 }), 1, 2);
        Assert.InRange((double)Generate(GeneratorType.Range, DataType.Number, new() { Min = 1, Max = 2 }), 1, 2);
        var text = (string)Generate(GeneratorType.Range, DataType.String, new() { Min = 2, Max = 4, Decimal = true });
        Assert.InRange(text.Length, 2, 3);
        Assert.All(text, c => Assert.True(char.IsDigit(c)));
        var lengths = Enumerable.Range(0, 1000).Select(_ =>
            ((string)Generate(GeneratorType.Range, DataType.String, new() { Min = 0, Max = 100, Decimal = true })).Length);
        // Lengths drawn from 0 to 100 average near 50 only if they are spread evenly, so the mean
        // of 1000 draws must fall between 40 and 60.
        Assert.InRange(lengths.Average(), 40, 60);
        Assert.IsType<bool>(Generate(GeneratorType.Range, DataType.Boolean, new()));
    }

    [Fact]
    public void Generators_RejectAnotherTypeAndStringRangeWithoutCharacterClass()
    {
        var constant = TestServices.Get<IEnumerable<IGenerator>>()
            .Single(x => x.Type == GeneratorType.Constant && x.DataType == DataType.Integer);

        // The Constant integer generator refuses a setting whose Type is Range.
        Assert.Throws<NotSupportedException>(() => constant.GenerateValue(new GeneratorSetting { Type = GeneratorType.Range }));
        // A string range with no character class turned on must fail.
        Assert.Throws<ArgumentException>(() =>
            Generate(GeneratorType.Range, DataType.String, new() { Min = 1, Max = 2 }));
    }

    [Fact]
    public async Task GenerateScenarios_FillsUrlHeadersAndBodyFromSettings()
    {
        var document = await TestServices.Get<IOpenAPILoaderService>().LoadFromFile("api.json");
        var project = new Project { Api = ApiAdapter.Convert(document) };
        // Value and List both receive the value, so one helper serves both Constant and Select
        // settings.
        Guid Setting(GeneratorType type, DataType dataType, object value)
        {
            var setting = new GeneratorSetting
                { Type = type, DataType = dataType, Value = value, List = new List<object> { value } };
            project.GeneratorSettings.Add(setting);
            return setting.Id;
        }

        var get = project.Api.Groups[0].Endpoints[0];
        get.Parameters[0].Model.GeneratorSettingId = Setting(GeneratorType.Constant, DataType.Integer, 42L);
        get.Parameters[1].Model.GeneratorSettingId = Setting(GeneratorType.Constant, DataType.String, "abc");
        get.Parameters[2].Model.GeneratorSettingId = Setting(GeneratorType.Select, DataType.String, "sold out");
        var pet = project.Api.Models.Single(x => x.Name == "Pet").Properties;
        pet["name"].GeneratorSettingId = Setting(GeneratorType.Constant, DataType.String, "Rex");
        // For the array tags, the integer is the item count, so this gives 2 items.
        pet["tags"].GeneratorSettingId = Setting(GeneratorType.Constant, DataType.Integer, 2L);
        pet["owner"].GeneratorSettingId = Setting(GeneratorType.Constant, DataType.Boolean, false);

        var scenarios = TestServices.Get<IRequestGeneratorService>().GenerateScenarios(project).ToList();

        // Three endpoints across both groups give three scenarios, in group order.
        Assert.Equal(3, scenarios.Count);
        var request = scenarios[0].Request;
        Assert.Equal(System.Net.Http.HttpMethod.Get, request.Method);
        Assert.Equal("http://localhost:5000/v1/pets/42?status=sold%20out", request.Uri.AbsoluteUri);
        Assert.Equal("X-Trace abc", string.Join(";", request.Headers.Select(x => $"{x.Name} {x.Value}")));
        // Generation fills in only the request.
        Assert.Null(scenarios[0].Response);

        var body = scenarios[1].Request.Body;
        Assert.Equal(ContentType.Json, body.Type);
        // Parsing and reserializing removes formatting differences; weight and the tag items have
        // no setting, so they get their type defaults, 0 and an empty string.
        Assert.Equal("{\"name\":\"Rex\",\"weight\":0,\"tags\":[\"\",\"\"],\"owner\":null}",
            JsonSerializer.Serialize(JsonDocument.Parse(body.Value)));
        // The third endpoint's cookie sid has no setting, so its empty default gives "sid=".
        Assert.Equal("Cookie sid=", string.Join(";", scenarios[2].Request.Headers.Select(x => $"{x.Name} {x.Value}")));
    }
}
