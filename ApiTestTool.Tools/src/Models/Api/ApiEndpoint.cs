/*
 * Describes one API operation. The alias makes HttpMethod resolve to the tool's enum rather than
 * the System.Net.Http class; HttpMethodConvert translates between the two.
 */
using ApiTestTool.Tools.Enums;
using HttpMethod = ApiTestTool.Tools.Enums.HttpMethod;

namespace ApiTestTool.Tools.Models.Api;

public class ApiEndpoint
{
    public string Url { get; set; }

    public string Name { get; set; }

    public string Summary { get; set; }

    public HttpMethod Method { get; set; }

    public string Description { get; set; }

    public IList<ApiEndpointParameter> Parameters { get; set; }

    public ApiContent RequestBody { get; set; }
}
