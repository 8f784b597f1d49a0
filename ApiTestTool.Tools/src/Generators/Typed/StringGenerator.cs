/*
 * Builds a random string for Range settings. The enabled character classes are joined into one
 * pool, a length is drawn from Min and Max, and each character is then picked from the pool
 * independently.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Generic;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Generators.Typed;

internal class StringGenerator : RangeGenerator<string>
{
    /// <summary>
    /// The lowercase letters come from this same constant through ToLower.
    /// </summary>
    private const string AlphabeticChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private const string DecimalChars = "0123456789";
    private const string SpecialChars = "*<>!{}/?:[]+-|@#$%&()_=";

    public override DataType DataType => DataTypeUtils.GetDataType(typeof(string));

    public override string GenerateValue(GeneratorSetting settings)
    {
        if (settings.Type != Type)
        {
            throw new NotSupportedException();
        }

        // At least one class flag must be true. A null flag counts as off, so a setting with all
        // four flags null throws ArgumentException.
        if (settings.LowerAlphabetic != true && settings.UpperAplhabetic != true && settings.Decimal != true &&
            settings.Special != true)
        {
            throw new ArgumentException();
        }

        // Each character is chosen uniformly from the pool, not by class. With upper letters and
        // digits enabled, the 36-character pool gives a letter 26 times in 36.
        var options = string.Empty;

        if (settings.LowerAlphabetic == true)
        {
            options += AlphabeticChars.ToLower();
        }

        if (settings.UpperAplhabetic == true)
        {
            options += AlphabeticChars;
        }

        if (settings.Decimal == true)
        {
            options += DecimalChars;
        }

        if (settings.Special == true)
        {
            options += SpecialChars;
        }

        var result = string.Empty;

        // Min and Max must be set. Casting a null long? to int throws. The length is drawn once.
        var length = random.Next((int)settings.Min, (int)settings.Max);
        // Next excludes its upper bound, so Min 3 and Max 6 give lengths 3 to 5, while equal
        // bounds give exactly Min characters.
        for (var i = 0; i < length; i++)
        {
            result += options[random.Next(options.Length)];
        }

        return result;
    }
}
