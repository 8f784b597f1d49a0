/*
 * A data model whose properties are keyed by name; each model gets a new Guid.
 */
namespace ApiTestTool.Tools.Models.Api;

public class ApiModel
{
    public Guid Id { get; set; } = Guid.NewGuid();

    public string? Name { get; set; }

    public IDictionary<string, ApiModelProperty> Properties { get; set; }
}
