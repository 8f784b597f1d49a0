/*
 * Parses an OpenAPI document from a local file, which is copied fully into memory first, or from a
 * URL's response stream. Both paths use the same stream reader and discard its diagnostic output.
 */
using Microsoft.OpenApi.Models;
using Microsoft.OpenApi.Readers;

namespace ApiTestTool.Tools.Services
{
    class OpenAPILoaderService : IOpenAPILoaderService
    {
        public async Task<OpenApiDocument> LoadFromFile(string path)
        {
            var stream = new MemoryStream();
            try
            {
                var bytes = await File.ReadAllBytesAsync(path);
                await stream.WriteAsync(bytes);
                // Rewinds after the write; otherwise the reader would start at the end and see no
                // content.
                stream.Position = 0;
                var reader = new OpenApiStreamReader();

                return reader.Read(stream, out _);
            }
            finally
            {
                await stream.DisposeAsync();
            }
        }

        public async Task<OpenApiDocument> LoadFromURL(string url)
        {
            using HttpClient client = new();
            await using var bytes = await client.GetStreamAsync(url);
            var reader = new OpenApiStreamReader();

            return reader.Read(bytes, out _);
        }
    }
}
