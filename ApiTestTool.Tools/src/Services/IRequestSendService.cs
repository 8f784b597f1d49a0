/*
 * Sends one request asynchronously and returns its response.
 */
using System.Threading.Tasks;
using ApiTestTool.Tools.Models;

namespace ApiTestTool.Tools.Services;

public interface IRequestSendService
{
    public Task<Response> Send(Request request);
}
