/*
 * Ways a generator can produce values, each with an explicit numeric value.
 */
namespace ApiTestTool.Tools.Enums;

public enum GeneratorType
{
    Constant = 0,
    Select = 1,
    Range = 2
}
