/*
 * Holds generator parameters; each generator reads only its own fields: Value, List, the Min and
 * Max bounds, or the four character flags.
 */
namespace ApiTestTool.Tools.Models.Api;

public class AllowedSetting
{
    public object Value { get; set; }
    public long? Min { get; set; }
    public long? Max { get; set; }
    public IList<object> List { get; set; }
    public bool? LowerAlphabetic { get; set; }
    public bool? UpperAplhabetic { get; set; }
    public bool? Decimal { get; set; }
    public bool? Special { get; set; }
}
