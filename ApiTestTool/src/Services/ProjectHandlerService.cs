/*
 * Keeps the single current project. Loading or starting new swaps the whole project, and saving
 * hands it to the persistence service. GetCountOfUsageSetting walks every model and endpoint
 * property, nested ones included, and counts how many refer to one generator setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ApiTestTool.Adapters;
using ApiTestTool.Tools.Models;
using ApiTestTool.Tools.Models.Api;
using ApiTestTool.Tools.Services;

namespace ApiTestTool.Services
{
    /// <summary>
    /// Holds the project that every window edits; it starts with a new, empty project.
    /// </summary>
    public class ProjectHandlerService : IProjectHandlerService
    {
        private readonly IProjectPersistentService projectPersistentService;

        public ProjectHandlerService(IProjectPersistentService projectPersistentService)
        {
            this.projectPersistentService = projectPersistentService;
        }

        public Project Project { get; private set; } = new();

        public Task SaveProject(string path)
        {
            return projectPersistentService.SaveProject(path, Project);
        }

        public async Task LoadProject(string path)
        {
            // Project is replaced only after the load finishes; if loading throws, the previous
            // project stays.
            Project = await projectPersistentService.LoadProject(path);
        }

        public void NewProject()
        {
            Project = new Project();
        }

        /// <summary>
        /// Counts the model properties, endpoint parameters and request bodies, nested properties
        /// included, that refer to the setting.
        /// </summary>
        public int GetCountOfUsageSetting(Guid settingId)
        {
            var api = Project.Api;
            var properties = api.Models
                .SelectMany(model => model.Properties?.Values ?? Enumerable.Empty<ApiModelProperty>())
                .Concat(api.Groups.SelectMany(group => group.Endpoints)
                    .SelectMany(endpoint => ApiModelViewModelAdapter.EndpointProperties(endpoint).Values));

            // WithNested turns each top-level property into itself plus all of its descendants, so
            // a reference at any depth is counted once for each property that holds it.
            return properties.SelectMany(WithNested).Count(property => property.GeneratorSettingId == settingId);
        }

        private static IEnumerable<ApiModelProperty> WithNested(ApiModelProperty property)
        {
            // This is a pre-order walk: the property comes first, then each child's subtree, and
            // null Properties count as no children. For example, tags with an item child yields
            // tags, then item.
            return (property.Properties?.Values ?? Enumerable.Empty<ApiModelProperty>())
                .SelectMany(WithNested)
                .Prepend(property);
        }
    }
}
