using System.Windows;
using ApiTestTool.Services;
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Windows;
using Microsoft.Extensions.DependencyInjection;

namespace ApiTestTool
{
    /// <summary>
    /// Builds the services and the windows; the child windows are single instances that the main
    /// window and the API window reuse.
    /// </summary>
    public partial class App
    {
        private void App_OnStartup(object sender, StartupEventArgs e)
        {
            var serviceProvider = new ServiceCollection()
                .AddDependencyTools()
                .AddSingleton<IProjectHandlerService, ProjectHandlerService>()
                .AddSingleton<ImportWindow>()
                .AddSingleton<GeneratorSettingsWindow>()
                .AddSingleton<ApiWindow>()
                .AddSingleton<MainWindow>()
                .BuildServiceProvider();

            // Set explicitly: the first window created, which becomes the main one by default, is
            // a child window.
            MainWindow = serviceProvider.GetRequiredService<MainWindow>();
            MainWindow.Show();
        }
    }
}
