/*
 * Contract for a service that holds the current project, saves and loads it by path, starts a new
 * one, and counts how often a setting is used.
 */
using System;
using System.Threading.Tasks;
using ApiTestTool.Tools.Models;

namespace ApiTestTool.Services
{
    public interface IProjectHandlerService
    {
        Project Project { get; }

        Task SaveProject(string path);

        Task LoadProject(string path);

        void NewProject();

        int GetCountOfUsageSetting(Guid settingId);
    }
}
