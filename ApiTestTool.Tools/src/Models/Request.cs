/*
 * An outgoing request. Method uses the System.Net.Http class and defaults to GET, while Uri and
 * Body stay null until set.
 */
using System.Net.Http;

namespace ApiTestTool.Tools.Models;

public class Request
{
    public HttpMethod Method { set; get; } = HttpMethod.Get;

    public Uri Uri { set; get; }

    public IList<Header> Headers { set; get; } = new List<Header>();

    public Content Body { set; get; }
}
