/*
 * Saves a project under a file name and loads it back, both asynchronously.
 */
using System.Threading.Tasks;
using ApiTestTool.Tools.Models;

namespace ApiTestTool.Tools.Services;

public interface IProjectPersistentService
{
    public Task SaveProject(string fileName, Project project);
    
    public Task<Project> LoadProject(string fileName);
}
