/*
 * Produces a uniformly random long for Range settings.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Generic;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Generators.Typed;

public class UniformRandomGenerator : RangeGenerator<long>
{
    public override DataType DataType => DataTypeUtils.GetDataType(typeof(long));

    public override long GenerateValue(GeneratorSetting settings)
    {
        if (settings.Type != Type)
        {
            throw new NotSupportedException();
        }

        // NextInt64 excludes Max, so Min 1 and Max 4 give 1, 2 or 3. Max below Min throws, and a
        // null bound throws InvalidOperationException.
        return random.NextInt64(settings.Min.Value, settings.Max.Value);
    }
}
