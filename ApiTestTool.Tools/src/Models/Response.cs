/*
 * A received response; RequestSendService puts Set-Cookie values into Cookies and every other
 * header into Headers.
 */
using System.Net;

namespace ApiTestTool.Tools.Models;

public class Response
{
    public HttpStatusCode Status { get; set; }

    public IList<string> Cookies { get; set; } = new List<string>();

    public IList<Header> Headers { get; set; } = new List<Header>();

    public Content Body { set; get; }
}
