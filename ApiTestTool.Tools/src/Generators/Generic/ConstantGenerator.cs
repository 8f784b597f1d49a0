/*
 * Generates a fixed value by returning the setting's stored Value, converted to T at run time.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Generators.Generic;

public class ConstantGenerator<T> : GenericGenerator<T>
{
    public override GeneratorType Type => GeneratorType.Constant;
    public override DataType DataType => DataTypeUtils.GetDataType(typeof(T));

    public override T GenerateValue(GeneratorSetting settings)
    {
        if (settings.Type != Type)
        {
            throw new NotSupportedException();
        }

        // The dynamic conversion is bound from Value's actual runtime type. So a boxed int
        // converts to long, but a string given for T long throws.
        return (dynamic)settings.Value;
    }
}
