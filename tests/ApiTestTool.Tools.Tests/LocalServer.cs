using System.Net;
using System.Net.Sockets;
using ApiTestTool.Tools.Extensions;
using Microsoft.Extensions.DependencyInjection;

namespace ApiTestTool.Tools.Tests;

/// <summary>
/// An HttpListener on a free port of 127.0.0.1 that answers every request with the given handler.
/// </summary>
internal sealed class LocalServer : IDisposable
{
    private readonly HttpListener listener = new();

    public string Url { get; }

    public LocalServer(Action<HttpListenerContext> handle)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();

        listener.Prefixes.Add(Url);
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                handle(context);
                context.Response.Close();
            }
        });
    }

    public void Dispose() => listener.Close();
}

/// <summary>
/// The services as the program builds them.
/// </summary>
internal static class TestServices
{
    public static T Get<T>() => new ServiceCollection().AddDependencyTools().BuildServiceProvider().GetRequiredService<T>();
}
