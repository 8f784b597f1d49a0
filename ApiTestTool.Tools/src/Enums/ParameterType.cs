/*
 * Places a parameter is sent: query string, header, path or cookie.
 */
namespace ApiTestTool.Tools.Enums;

public enum ParameterType
{
    Query,
    Header,
    Path,
    Cookie
}
