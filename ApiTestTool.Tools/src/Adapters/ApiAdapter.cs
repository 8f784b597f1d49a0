/*
 * Converts a parsed OpenAPI document into the tool's own Api model of groups, endpoints and
 * models. Convert first creates one ApiModel per component schema and records which schema each
 * model came from. It then fills in the model properties and walks every path operation to build
 * endpoints. CreateApiModelProperty turns any schema into an ApiModelProperty, using that shared
 * schema map to replace a reference to a component schema with the Id of the matching model. Tags
 * become groups, and each endpoint is filed into one of them.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Models.Api;
using ApiTestTool.Tools.Utils;
using Microsoft.OpenApi.Models;
using DataType = ApiTestTool.Tools.Enums.DataType;
using ApiEndpointParameter = ApiTestTool.Tools.Models.Api.ApiEndpointParameter;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ApiTestTool.Tools.Adapters;

public static class ApiAdapter
{
    public static Models.Api.Api Convert(OpenApiDocument openApiDocument)
    {
        var api = new Models.Api.Api
        {
            Name = openApiDocument.Info.Title,
            Description = openApiDocument.Info.Description,
            Version = openApiDocument.Info.Version,
            Groups = openApiDocument.Tags.Select(x => new ApiGroup
            {
                Name = x.Name,
                Description = x.Description,
                Endpoints = new List<ApiEndpoint>()
            }).ToList(),
            Models = new List<ApiModel>()
        };

        // Every endpoint URL starts with the first server's URL; First throws when the document
        // lists no servers.
        var url = openApiDocument.Servers.First().Url;

        // Maps each new model's Id to its source schema, so that a schema met later can be traced
        // back to a named model.
        var mappingDictionary = new Dictionary<Guid, OpenApiSchema>();
        
        foreach (var (key, value) in openApiDocument.Components.Schemas)
        {
            var apiModel = new ApiModel
            {
                Name = key,
                Properties = new Dictionary<string, ApiModelProperty>()
            };

            mappingDictionary.Add(apiModel.Id, value);
            
            api.Models.Add(apiModel);
        }
        
        // Properties are filled only after all models exist, so a property can point to any
        // component schema whatever the order in which the schemas are declared.
        foreach (var (id, openApiSchema) in mappingDictionary)
        {
            var apiModel = api.Models.First(x => x.Id == id);
            foreach (var (key, property) in openApiSchema.Properties)
            {
                apiModel.Properties.Add(key, 
                    CreateApiModelProperty(property, mappingDictionary));
            }
        }

        foreach (var (key, value) in openApiDocument.Paths)
        {
            foreach (var (type, operation) in value.Operations)
            {
                // An operation goes in the group of its last tag, matched on both name and
                // description; with no tag or no matching group it falls back to the first group.
                var tag = operation.Tags.LastOrDefault();
                ApiGroup apiGroup = null;
                if (tag != null)
                {
                    apiGroup = api.Groups.FirstOrDefault(x => x.Name == tag.Name && x.Description == tag.Description);
                }

                if (apiGroup == null)
                {
                    apiGroup = api.Groups.FirstOrDefault();
                }
                
                // Url is the server URL followed by the path key, so "/api" and "/pets/{id}" give
                // "/api/pets/{id}".
                var apiEndpoint = new ApiEndpoint
                {
                    Name = operation.OperationId,
                    Summary = operation.Summary,
                    Description = operation.Description,
                    Method = HttpMethodConvert.Convert(type),
                    Url = url + key,
                    Parameters = new List<ApiEndpointParameter>()
                };

                foreach (var openApiParameter in operation.Parameters)
                {
                    var apiEndpointParameter = new ApiEndpointParameter
                    {
                        Name = openApiParameter.Name,
                        Description = openApiParameter.Description,
                        Locate = ParameterConverter.Convert(openApiParameter.In),
                        Required = openApiParameter.Required,
                        Model = CreateApiModelProperty(openApiParameter.Schema, mappingDictionary),
                    };

                    // An array parameter's model is replaced by its single "item" entry. A
                    // parameter whose schema is an array of strings therefore ends up with a Model
                    // of Type String, and any enum on the items becomes the allowed value list.
                    if (apiEndpointParameter.Model.Type == DataType.Array)
                    {
                        apiEndpointParameter.Model = 
                            apiEndpointParameter.Model.Properties.FirstOrDefault().Value;

                        if (openApiParameter.Schema.Items.Enum.Any())
                        {
                            apiEndpointParameter.AllowedValues = new AllowedSetting()
                            {
                                List = new List<object>()
                            };
                            
                            foreach (var allowed in openApiParameter.Schema.Items.Enum)
                            {
                                // Only primitive enum values (string, number, boolean and so on)
                                // are accepted; null, object and array values stop the whole
                                // conversion.
                                switch (allowed.AnyType)
                                {
                                    case Microsoft.OpenApi.Any.AnyType.Null:
                                        throw new NotSupportedException();
                                    case Microsoft.OpenApi.Any.AnyType.Primitive:
                                        // The value is read through dynamic to reach its Value
                                        // property, whatever the concrete primitive class.
                                        apiEndpointParameter.AllowedValues.List.Add(((dynamic)allowed).Value);
                                        break;
                                    case Microsoft.OpenApi.Any.AnyType.Object:
                                        throw new NotSupportedException();
                                    case Microsoft.OpenApi.Any.AnyType.Array:
                                        throw new NotSupportedException();
                                }
                            }
                        }
                    }

                    apiEndpoint.Parameters.Add(apiEndpointParameter);
                }

                if (operation.RequestBody != null)
                {
                    // Prefers the JSON media type; if no key matches, FirstOrDefault returns a
                    // default pair whose Value is null, and the first listed content is used
                    // instead.
                    var content = operation.RequestBody.Content.FirstOrDefault(x => 
                        x.Key == ContentType.Json.ToDescription());
                    
                    if (content.Value == null)
                    {
                        content = operation.RequestBody.Content.First();
                    }

                    apiEndpoint.RequestBody = new ApiContent
                    {
                        ContentType = content.Key.FromDescription(),
                        Object = CreateApiModelProperty(content.Value.Schema, 
                            mappingDictionary)
                    };
                }

                apiGroup.Endpoints.Add(apiEndpoint);
            }
        }
        
        return api;
    }
    
    /// <summary>
    /// Maps one schema to an ApiModelProperty by its data type. Primitive types get only Type,
    /// while Object, Array and Unknown schemas need the extra handling below.
    /// </summary>
    private static ApiModelProperty CreateApiModelProperty(OpenApiSchema property, 
        Dictionary<Guid, OpenApiSchema> mappingDictionary)
    {
        var apiType = new ApiModelProperty
        {
            Type = property.Type.GetDataType()
        };

        switch (apiType.Type)
        {
            // The schema is compared with == against each component schema; on a match, SubType
            // becomes that model's Id, and an inline object with no match throws
            // NotSupportedException.
            case DataType.Object:
                var obj = mappingDictionary
                    .FirstOrDefault(x => property == x.Value);
                    
                if (obj.Value != null)
                {
                    apiType.SubType = obj.Key;
                }
                else
                {
                    throw new NotSupportedException();
                }
                break;
            // Arrays get one "item" property. If the items are a component schema it is Object
            // with SubType set to that model's Id; otherwise it takes the items' own type and no
            // SubType.
            case DataType.Array:
                var array = mappingDictionary
                    .FirstOrDefault(x => property.Items == x.Value);

                var itemType = array.Value != null
                    ? DataType.Object
                    : property.Items.Type.GetDataType();
                
                apiType.Properties = new Dictionary<string, ApiModelProperty>
                {
                    { "item", new ApiModelProperty
                    {
                        Type = itemType,
                        SubType = itemType != DataType.Object
                            ? null
                            : array.Key
                    }}
                };

                break;
            // Unknown-typed schemas are expanded in place by recursing into each inline property,
            // so nested objects and arrays go through the same switch.
            case DataType.Unknown:
                apiType.Properties = new Dictionary<string, ApiModelProperty>();
                foreach (var keyValuePair in property.Properties)
                {
                    apiType.Properties.Add(keyValuePair.Key, 
                        CreateApiModelProperty(keyValuePair.Value, 
                            mappingDictionary));
                }
        
                break;
        }

        return apiType;
    }
}
