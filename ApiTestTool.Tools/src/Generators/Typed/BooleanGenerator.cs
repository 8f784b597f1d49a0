/*
 * Produces a random boolean for Range settings, ignoring Min, Max and every other setting field.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Generic;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Generators.Typed;

internal class BooleanGenerator : RangeGenerator<bool>
{
    public override DataType DataType => DataTypeUtils.GetDataType(typeof(bool));

    public override bool GenerateValue(GeneratorSetting settings)
    {
        if (settings.Type != Type)
        {
            throw new NotSupportedException();
        }

        // Next returns a non-negative int, so the even and odd outcomes are about equally likely.
        return random.Next() % 2 == 0;
    }
}
