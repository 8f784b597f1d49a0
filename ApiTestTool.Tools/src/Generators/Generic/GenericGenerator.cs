/*
 * Base for generators that produce typed values while still serving callers that hold only the
 * untyped IGenerator.
 */
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Generators.Generic;

public abstract class GenericGenerator<T> : IGenerator
{
    public abstract Enums.GeneratorType Type { get; }

    public abstract Enums.DataType DataType { get; }

    public abstract T GenerateValue(GeneratorSetting settings);

    /// <summary>
    /// Forwards to the typed override and hands back its result as object.
    /// </summary>
    object IGenerator.GenerateValue(GeneratorSetting settings)
    {
        return GenerateValue(settings);
    }
}
