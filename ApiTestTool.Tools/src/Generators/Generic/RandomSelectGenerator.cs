/*
 * Picks one entry of the setting's List at random and converts it to T.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Generators.Generic;

public class RandomSelectGenerator<T> : GenericGenerator<T>
{
    public override GeneratorType Type => GeneratorType.Select;
    public override DataType DataType => DataTypeUtils.GetDataType(typeof(T));

    private readonly Random random = new();

    public override T GenerateValue(GeneratorSetting settings)
    {
        if (settings.Type != Type)
        {
            throw new NotSupportedException();
        }

        // The upper bound is exclusive, so a list of 3 yields index 0, 1 or 2. An empty list makes
        // Next(0, 0) return 0, which is not a valid index.
        return (dynamic)settings.List[random.Next(0, settings.List.Count)];
    }
}
