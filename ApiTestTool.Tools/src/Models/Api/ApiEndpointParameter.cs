/*
 * One endpoint parameter: where it is sent, whether it is required, its data shape and its allowed
 * values.
 */
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Tools.Models.Api;

public class ApiEndpointParameter
{
    public string Name { get; set; }

    public string Description { get; set; }

    public ParameterType Locate { get; set; }

    public bool Required { get; set; }

    public ApiModelProperty Model { get; set; }
    
    public AllowedSetting AllowedValues { get; set; }
}
