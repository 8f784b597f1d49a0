/*
 * Maps an OpenAPI parameter location onto the tool's ParameterType enum.
 */
using openApi = Microsoft.OpenApi.Models;

namespace ApiTestTool.Tools.Enums;

public static class ParameterConverter
{
    /// <summary>
    /// Although the argument is nullable, a null location matches no arm and throws
    /// ArgumentOutOfRangeException, as does any value outside the four listed.
    /// </summary>
    public static ParameterType Convert(openApi.ParameterLocation? parameterLocation)
    {
        return parameterLocation switch
        {
            openApi.ParameterLocation.Query => ParameterType.Query,
            openApi.ParameterLocation.Header => ParameterType.Header,
            openApi.ParameterLocation.Path => ParameterType.Path,
            openApi.ParameterLocation.Cookie => ParameterType.Cookie,
            _ => throw new ArgumentOutOfRangeException(nameof(parameterLocation), parameterLocation, null)
        };
    }
}
