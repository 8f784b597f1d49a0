/*
 * A named generator configuration. Type decides which generator accepts it, and the inherited
 * AllowedSetting fields carry its parameters.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Models.Api;

namespace ApiTestTool.Tools.Generators.Settings;

public class GeneratorSetting : AllowedSetting
{
    public Guid Id { get; set; } = Guid.NewGuid();

    public string Name { get; set; }

    public GeneratorType Type { get; set; }

    public DataType DataType { get; set; } = DataType.Integer;
}
