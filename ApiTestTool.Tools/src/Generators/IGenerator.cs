/*
 * Contract for value generators: each reports its strategy and data type, and produces a value
 * from given settings.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Settings;

namespace ApiTestTool.Tools.Generators;

public interface IGenerator
{
    public GeneratorType Type { get; }
    public DataType DataType { get; }
    
    public object GenerateValue(GeneratorSetting settings);
}
