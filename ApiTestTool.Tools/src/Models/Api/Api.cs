/*
 * Root of a loaded API description: its endpoints arranged into groups, plus the data models.
 */
namespace ApiTestTool.Tools.Models.Api;

public class Api
{
    public string Name { get; set; }
    
    public string Version { get; set; }

    public string? Description { get; set; }

    public IList<ApiGroup> Groups { get; set; } = new List<ApiGroup>();
    
    public IList<ApiModel> Models { get; set; } = new List<ApiModel>();
}
