/*
 * Body text tagged with its content type; Value defaults to empty rather than null.
 */
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Tools.Models;

public class Content
{
    public ContentType Type { get; set; }

    public string Value { get; set; } = string.Empty;
}
