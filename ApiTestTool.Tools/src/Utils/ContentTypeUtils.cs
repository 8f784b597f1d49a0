/*
 * Finds the ContentType whose description text equals the given string exactly. When none matches,
 * FirstOrDefault returns the enum's default value.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Extensions;

namespace ApiTestTool.Tools.Utils
{
    public static class ContentTypeUtils
    {
        public static ContentType FromDescription(this string description) =>
            Enum.GetValues<ContentType>()
                .ToList()
                .FirstOrDefault(contentType => description == contentType.ToDescription());
    }
}
