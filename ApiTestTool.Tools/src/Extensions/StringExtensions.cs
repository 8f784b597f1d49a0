/*
 * Treats only null and the empty string as empty; whitespace counts as content.
 */
namespace ApiTestTool.Tools.Extensions;

public static class StringExtensions
{
    public static bool IsNullOrEmpty(this string value)
    {
        return value is null or "";
    }
}
