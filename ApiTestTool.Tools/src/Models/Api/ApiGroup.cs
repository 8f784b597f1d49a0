/*
 * A named collection of endpoints, whose list starts empty rather than null.
 */
namespace ApiTestTool.Tools.Models.Api;

public class ApiGroup
{
    public string Name { get; set; }
    
    public string Description { set; get; }

    public IList<ApiEndpoint> Endpoints { get; set; } = new List<ApiEndpoint>();
}
