/*
 * Asynchronously loads an OpenAPI document from a local file path or from a URL.
 */
using System.Threading.Tasks;
using Microsoft.OpenApi.Models;

namespace ApiTestTool.Tools.Services;

public interface IOpenAPILoaderService
{
    public Task<OpenApiDocument> LoadFromFile(string path);
    
    public Task<OpenApiDocument> LoadFromURL(string url);
}
