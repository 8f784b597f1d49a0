/*
 * Describes one property's data type, with child properties for nested objects. SubType and
 * GeneratorSettingId hold Guids rather than object references.
 */
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Tools.Models.Api;

public class ApiModelProperty
{
    public Guid Id { get; set; } = Guid.NewGuid();
    
    public DataType Type { get; set; }

    public Guid? SubType { get; set; }

    public IDictionary<string, ApiModelProperty>? Properties { get; set; }
    
    public Guid? GeneratorSettingId { get; set; }
}
