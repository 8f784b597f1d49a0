/*
 * Builds one scenario per endpoint, going through groups and then endpoints in order, and each
 * scenario holds one generated request. GenerateRequest puts parameter values into the path,
 * query, headers or cookies and serializes any body. Both take their values from the recursive
 * GenerateValue. GenerateValue finds the property's setting in the project by id, then finds the
 * generator that matches the setting's type and data type.
 */
using System.Globalization;
using System.Text.Json;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Models.Api;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Services;

/// <summary>
/// Builds one scenario per endpoint, filling parameters and bodies from the generator settings the
/// properties refer to.
/// </summary>
internal class RequestGeneratorService : IRequestGeneratorService
{
    private readonly IEnumerable<IGenerator> generators;

    public RequestGeneratorService(IEnumerable<IGenerator> generators)
    {
        this.generators = generators;
    }

    public IEnumerable<Scenario> GenerateScenarios(Project project)
    {
        // ToList runs the generation once, so enumerating the result again gives the same
        // scenarios instead of new values.
        return project.Api.Groups
            .SelectMany(group => group.Endpoints)
            .Select(endpoint => new Scenario { Request = GenerateRequest(project, endpoint) })
            .ToList();
    }

    private Request GenerateRequest(Project project, ApiEndpoint endpoint)
    {
        var url = endpoint.Url;
        var query = new List<(string, string)>();
        var headers = new List<Header>();

        foreach (var parameter in endpoint.Parameters)
        {
            // Path and query values are percent-escaped, so "sold out" becomes "sold%20out";
            // header and cookie values are used as they are.
            var value = ToText(GenerateValue(project, parameter.Model));
            switch (parameter.Locate)
            {
                case ParameterType.Path:
                    // If the URL holds no {Name} placeholder, nothing is replaced and the value is
                    // dropped.
                    url = url.Replace("{" + parameter.Name + "}", Uri.EscapeDataString(value));
                    break;
                case ParameterType.Query:
                    query.Add((parameter.Name, Uri.EscapeDataString(value)));
                    break;
                case ParameterType.Header:
                    headers.Add(new Header { Name = parameter.Name, Value = value });
                    break;
                case ParameterType.Cookie:
                    // Each cookie parameter adds its own Cookie header instead of joining a shared
                    // one.
                    headers.Add(new Header { Name = "Cookie", Value = $"{parameter.Name}={value}" });
                    break;
            }
        }

        var request = new Request
        {
            Method = HttpMethodConvert.Convert(endpoint.Method),
            Uri = new Uri(url + QueryUtils.BuildQuery(query)),
            Headers = headers
        };

        if (endpoint.RequestBody != null)
        {
            request.Body = new Content
            {
                Type = endpoint.RequestBody.ContentType,
                Value = JsonSerializer.Serialize(GenerateValue(project, endpoint.RequestBody.Object))
            };
        }

        return request;
    }

    /// <summary>
    /// The setting's value means what GetOperativeDataType says for the property's type: presence
    /// for objects, the item count for arrays, the value itself for scalars.
    /// </summary>
    private object GenerateValue(Project project, ApiModelProperty property)
    {
        // A missing setting or a missing generator leaves value null, and each case below treats
        // null as its fallback.
        var setting = project.GeneratorSettings.FirstOrDefault(x => x.Id == property.GeneratorSettingId);
        var generator = setting == null
            ? null
            : generators.FirstOrDefault(x => x.Type == setting.Type && x.DataType == setting.DataType);
        var value = generator?.GenerateValue(setting);

        switch (property.Type)
        {
            case DataType.Object:
            case DataType.Unknown:
                // Only a false value drops the object; null or true still builds it, so an owner
                // set to Constant false serializes as null.
                if (value is false)
                {
                    return null;
                }

                var properties = property.Type == DataType.Object
                    ? project.Api.Models.FirstOrDefault(x => x.Id == property.SubType)?.Properties
                    : property.Properties;

                return (properties ?? new Dictionary<string, ApiModelProperty>())
                    .ToDictionary(x => x.Key, x => GenerateValue(project, x.Value));
            case DataType.Array:
                // The value is the item count: a long 2 gives two items generated from the "item"
                // property, and any other value gives none.
                return Enumerable.Range(0, (int)(value as long? ?? 0))
                    .Select(_ => GenerateValue(project, property.Properties["item"]))
                    .ToList();
        }

        if (generator != null)
        {
            return value;
        }

        // Without a generator the type's default is parsed and used, such as 0 or an empty string
        // in the tests.
        DataTypeUtils.ParseValue(property.Type, DataTypeUtils.GetDefaultValue(property.Type), out var defaultValue);
        return defaultValue;
    }

    /// <summary>
    /// Booleans become lowercase true/false; other values use the invariant culture, so 2.5 stays
    /// "2.5", and null becomes an empty string.
    /// </summary>
    private static string ToText(object value) =>
        value is bool boolean ? (boolean ? "true" : "false") : Convert.ToString(value, CultureInfo.InvariantCulture);
}
