/*
 * Tests that api.json, loaded either from disk or from a local HTTP server, converts to the
 * expected groups, endpoints, parameters, bodies and models.
 */
using ApiTestTool.Tools.Adapters;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Services;
using HttpMethod = ApiTestTool.Tools.Enums.HttpMethod;

namespace ApiTestTool.Tools.Tests;

public class ImportTests
{
    [Fact]
    public async Task LoadFromFile_ConvertsGroupsEndpointsParametersBodiesAndModels()
    {
        var document = await TestServices.Get<IOpenAPILoaderService>().LoadFromFile("api.json");
        var api = ApiAdapter.Convert(document);

        Assert.Equal(new[] { "pets", "store" }, api.Groups.Select(x => x.Name));
        var pet = api.Models.Single(x => x.Name == "Pet");
        var owner = api.Models.Single(x => x.Name == "Owner");

        var get = api.Groups[0].Endpoints.Single(x => x.Method == HttpMethod.Get);
        // The URL joins the server base and the path but keeps the {petId} placeholder for request
        // generation to fill.
        Assert.Equal("http://localhost:5000/v1/pets/{petId}", get.Url);
        Assert.Equal(new[] { ParameterType.Path, ParameterType.Header, ParameterType.Query },
            get.Parameters.Select(x => x.Locate));
        var status = get.Parameters[2];
        Assert.Equal(DataType.String, status.Model.Type);
        // Enum values land in AllowedValues.List in the order they are declared.
        Assert.Equal(new object[] { "available", "sold" }, status.AllowedValues.List);

        var post = api.Groups[0].Endpoints.Single(x => x.Method == HttpMethod.Post);
        Assert.Equal(ContentType.Json, post.RequestBody.ContentType);
        // The body refers to the Pet model by Id through SubType instead of copying its
        // properties.
        Assert.Equal(pet.Id, post.RequestBody.Object.SubType);

        var delete = api.Groups[1].Endpoints.Single();
        Assert.Equal(HttpMethod.Delete, delete.Method);
        // Integer enum values are expected as boxed int, not long, because object equality tells
        // the two apart.
        Assert.Equal(new object[] { 1, 2 }, delete.Parameters[1].AllowedValues.List);
        Assert.Equal(DataType.String, pet.Properties["tags"].Properties["item"].Type);
        Assert.Equal(DataType.Array, pet.Properties["tags"].Type);
        Assert.Equal(owner.Id, pet.Properties["owner"].SubType);
    }

    [Fact]
    public async Task LoadFromUrl_ReadsTheServedDocument()
    {
        var text = await File.ReadAllBytesAsync("api.json");
        // The server answers every request with the file's bytes.
        using var server = new LocalServer(context => context.Response.OutputStream.Write(text));

        var document = await TestServices.Get<IOpenAPILoaderService>().LoadFromURL(server.Url + "api.json");
        var api = ApiAdapter.Convert(document);

        Assert.Equal("Pets", api.Name);
        Assert.Equal(3, api.Groups.Sum(x => x.Endpoints.Count));
    }
}
