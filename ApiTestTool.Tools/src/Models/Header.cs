/*
 * A single header name and value; RequestSendService adds each value of a response header as its
 * own entry.
 */
namespace ApiTestTool.Tools.Models;

public class Header
{
    public string Name { get; set; }
    
    public string Value { get; set; }
}
