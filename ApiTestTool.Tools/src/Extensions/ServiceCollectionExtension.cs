/*
 * Registers the tool's services and value generators with dependency injection, all as transient,
 * so every resolution creates a new instance.
 */
using ApiTestTool.Tools.Generators;
using ApiTestTool.Tools.Generators.Generic;
using ApiTestTool.Tools.Generators.Typed;
using ApiTestTool.Tools.Services;
using Microsoft.Extensions.DependencyInjection;

namespace ApiTestTool.Tools.Extensions;

public static class ServiceCollectionExtension
{
    public static IServiceCollection AddDependencyTools(this IServiceCollection services)
    {
        services.AddTransient<IRequestSendService, RequestSendService>();
        services.AddTransient<IProjectPersistentService, ProjectPersistentService>();
        services.AddTransient<IOpenAPILoaderService, OpenAPILoaderService>();
        services.AddTransient<IRequestGeneratorService, RequestGeneratorService>();
        services.AddTransient<ITestRunnerService, TestRunnerService>();

        // Every generator is registered under the one IGenerator interface, so resolving
        // IEnumerable<IGenerator> yields one instance of each. The generic generators are closed
        // over long, double, bool and string, the same CLR types the typed generators produce.
        var generators = new[]
        {
            typeof(UniformRandomGenerator),
            typeof(BooleanGenerator),
            typeof(StringGenerator),
            typeof(NumberGenerator),
            typeof(ConstantGenerator<long>),
            typeof(ConstantGenerator<double>),
            typeof(ConstantGenerator<bool>),
            typeof(ConstantGenerator<string>),
            typeof(RandomSelectGenerator<long>),
            typeof(RandomSelectGenerator<double>),
            typeof(RandomSelectGenerator<bool>),
            typeof(RandomSelectGenerator<string>),
        };

        foreach (var generator in generators)
        {
            // A new generator is only resolvable once its type is added to the array above, since
            // each entry becomes its own IGenerator registration.
            services.AddTransient(typeof(IGenerator), generator);
        }

        return services;
    }
}
