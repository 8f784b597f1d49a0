/*
 * Saves a Project as UTF-8 JSON and loads it back. After loading, each generator setting's value
 * and list items are converted from raw JSON elements into typed values that match the setting's
 * DataType. LoadProject relies on NormalizeValue running after deserialization for every setting.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Generators.Settings;
using ApiTestTool.Tools.Models;
using System.Text.Json;

namespace ApiTestTool.Tools.Services
{
    class ProjectPersistentService : IProjectPersistentService
    {
        public async Task SaveProject(string fileName, Project project)
        {
            var bytes = JsonSerializer.SerializeToUtf8Bytes(project);
            await File.WriteAllBytesAsync(fileName, bytes);
        }

        public async Task<Project> LoadProject(string fileName)
        {
            var str = await File.ReadAllTextAsync(fileName);

            // The loop below needs the file to hold a JSON object with a GeneratorSettings
            // collection.
            var project = JsonSerializer.Deserialize<Project>(str)!;

            foreach (GeneratorSetting setting in project.GeneratorSettings)
            {
                setting.Value = NormalizeValue(setting.Value, setting.DataType);

                if (setting.List != null)
                {
                    for (int i = 0; i < setting.List.Count; i++)
                    {
                        setting.List[i] = NormalizeValue(setting.List[i], setting.DataType);
                    }
                }
            }

            return project;
        }

        internal static object NormalizeValue(object? value, DataType dataType)
        {
            // System.Text.Json gives back object-typed properties as JsonElement. Anything else,
            // including null, is returned unchanged.
            if (value is JsonElement element)
            {
                switch (dataType)
                {
                    case DataType.Integer:
                        {
                            if (element.TryGetInt64(out long i))
                            {
                                return i;
                            }
                            // A non-integral number such as 1.5 fails TryGetInt64 and falls
                            // through, so the original JsonElement is kept.
                            break;
                        }
                    case DataType.Number:
                        {
                            if (element.TryGetDouble(out double d))
                            {
                                return d;
                            }
                            break;
                        }
                    case DataType.String:
                        {
                            return element.ToString();
                        }
                    case DataType.Boolean:
                        {
                            // Case-insensitive text match: true or "TRUE" gives true, and any
                            // other value, such as 1, gives false.
                            return element.ToString().ToLower() == "true";
                        }
                }
            }

            return value;
        }
    }
}
