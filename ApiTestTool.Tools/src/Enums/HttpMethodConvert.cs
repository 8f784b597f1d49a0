/*
 * Translates HTTP methods between three forms: the System.Net.Http HttpMethod class, the OpenAPI
 * OperationType enum and the tool's own HttpMethod enum. The two overloads that return the tool's
 * enum let parsed OpenAPI operations and System.Net.Http methods share one method type. The third
 * overload turns the enum back into a System.Net.Http value. On unknown input the System.Net.Http
 * overload falls back to Get, while the other two throw.
 */
using http = System.Net.Http;
using open = Microsoft.OpenApi.Models;

namespace ApiTestTool.Tools.Enums;

public static class HttpMethodConvert
{
    /// <summary>
    /// Each branch compares against one of the library's static method instances using its equality
    /// operator. Anything else, including a custom method or null, falls through to Get.
    /// </summary>
    public static HttpMethod Convert(http.HttpMethod method)
    {
        if (method == http.HttpMethod.Get)
            return HttpMethod.Get;
        if (method == http.HttpMethod.Put)
            return HttpMethod.Put;
        if (method == http.HttpMethod.Post)
            return HttpMethod.Post;
        if (method == http.HttpMethod.Delete)
            return HttpMethod.Delete;
        if (method == http.HttpMethod.Head)
            return HttpMethod.Head;
        if (method == http.HttpMethod.Options)
            return HttpMethod.Options;
        if (method == http.HttpMethod.Trace)
            return HttpMethod.Trace;
        if (method == http.HttpMethod.Patch)
            return HttpMethod.Patch;
        
        return HttpMethod.Get;
    }

    /// <summary>
    /// Each listed OperationType maps to the enum member of the same name; any other value throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static HttpMethod Convert(open.OperationType method)
    {
        return method switch
        {
            open.OperationType.Get => HttpMethod.Get,
            open.OperationType.Put => HttpMethod.Put,
            open.OperationType.Post => HttpMethod.Post,
            open.OperationType.Delete => HttpMethod.Delete,
            open.OperationType.Options => HttpMethod.Options,
            open.OperationType.Head => HttpMethod.Head,
            open.OperationType.Patch => HttpMethod.Patch,
            open.OperationType.Trace => HttpMethod.Trace,
            _ => throw new ArgumentOutOfRangeException(nameof(method), method, null),
        };
    }

    /// <summary>
    /// This is the inverse of the first overload for the eight listed methods; an unlisted enum
    /// value throws.
    /// </summary>
    public static http.HttpMethod Convert(HttpMethod method)
    {
        return method switch
        {
            HttpMethod.Get => http.HttpMethod.Get,
            HttpMethod.Put => http.HttpMethod.Put,
            HttpMethod.Post => http.HttpMethod.Post,
            HttpMethod.Delete => http.HttpMethod.Delete,
            HttpMethod.Head => http.HttpMethod.Head,
            HttpMethod.Options => http.HttpMethod.Options,
            HttpMethod.Trace => http.HttpMethod.Trace,
            HttpMethod.Patch => http.HttpMethod.Patch,
            _ => throw new ArgumentOutOfRangeException(nameof(method), method, null),
        };
    }
}
