/*
 * HTTP verbs an endpoint can use, converted from OpenAPI operation types.
 */
namespace ApiTestTool.Tools.Enums;

public enum HttpMethod
{
    Get, Put, Post, Delete, Head, Options, Trace, Patch
}
