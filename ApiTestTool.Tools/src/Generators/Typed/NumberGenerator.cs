/*
 * Produces a random double between the setting's Min and Max.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Generic;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Generators.Typed;

internal class NumberGenerator : RangeGenerator<double>
{
    public override DataType DataType => DataTypeUtils.GetDataType(typeof(double));

    public override double GenerateValue(GeneratorSetting settings)
    {
        if (settings.Type != Type)
        {
            throw new NotSupportedException();
        }

        // NextSingle is in [0, 1), so Min 10 and Max 20 with a draw of 0.25 gives 12.5. Casting
        // Max to double keeps the subtraction out of long arithmetic. A null bound throws
        // InvalidOperationException.
        return settings.Min.Value + ((double)settings.Max.Value - settings.Min.Value) * random.NextSingle();
    }
}
