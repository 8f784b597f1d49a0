/*
 * Pairs a body's content type with the property describing its shape.
 */
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Tools.Models.Api;

public class ApiContent
{
    public ContentType ContentType { get; set; }

    public ApiModelProperty Object { get; set; }
}
