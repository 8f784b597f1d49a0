/*
 * Checks the string and enum helpers: Pretty's formatting and its content-type detection, building
 * and parsing query strings, parsing text as a DataType value, and mapping ContentType to and from
 * media-type descriptions.
 */
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Extensions;
using ApiTestTool.Tools.Utils;

namespace ApiTestTool.Tools.Tests;

public class UtilsTests
{
    [Fact]
    public void Pretty_TellsJsonHtmlXmlAndText()
    {
        Assert.Contains("\"a\": 1", "{\"a\":1}".Pretty(out var json));
        Assert.Equal(ContentType.Json, json);
        Assert.Contains("<body>", "<html><body>x</body></html>".Pretty(out var html));
        Assert.Equal(ContentType.Html, html);
        // The child element is expected indented by two spaces and written as a self-closing tag
        // with a space before the slash.
        Assert.Contains("  <b />", "<a><b/></a>".Pretty(out var xml));
        Assert.Equal(ContentType.Xml, xml);
        // A stray < that isn't well-formed markup falls back to Text, and the input comes back
        // unchanged.
        Assert.Equal("plain <text", "plain <text".Pretty(out var text));
        Assert.Equal(ContentType.Text, text);
    }

    [Fact]
    public void Query_BuildsParsesAndRejectsMalformedPair()
    {
        Assert.Equal("?a=1&b=2", QueryUtils.BuildQuery(new[] { ("a", "1"), ("b", "2") }));
        Assert.Equal(string.Empty, QueryUtils.BuildQuery(Array.Empty<(string, string)>()));
        Assert.Equal(new[] { ("a", "1"), ("b", "2") }, QueryUtils.ParseQuery(new Uri("http://localhost/p?a=1&b=2")));
        // A pair without = must make ParseQuery throw exactly Exception, because Assert.Throws
        // fails on a derived type.
        Assert.Throws<Exception>(() => QueryUtils.ParseQuery(new Uri("http://localhost/p?a=1&b")));
    }

    [Fact]
    public void ParseValue_ConvertsScalarsAndRefusesOthers()
    {
        Assert.True(DataTypeUtils.ParseValue(DataType.Integer, "7", out var integer));
        Assert.Equal(7L, integer);
        // Boolean's default value, given as text, must parse back to false.
        Assert.True(DataTypeUtils.ParseValue(DataType.Boolean, DataTypeUtils.GetDefaultValue(DataType.Boolean), out var boolean));
        Assert.Equal(false, boolean);
        Assert.False(DataTypeUtils.ParseValue(DataType.Integer, "x", out _));
        // Object isn't a scalar, so parsing it returns false and sets the out value to null.
        Assert.False(DataTypeUtils.ParseValue(DataType.Object, "{}", out var none));
        Assert.Null(none);
    }

    [Fact]
    public void ContentTypes_MapToAndFromDescriptions()
    {
        Assert.Equal("application/xml", ContentType.Xml.ToDescription());
        Assert.Equal("XML", ContentType.Xml.ToName());
        Assert.Equal(ContentType.Form, "application/x-www-form-urlencoded".FromDescription());
        // An unknown media type maps to Text instead of throwing.
        Assert.Equal(ContentType.Text, "image/png".FromDescription());
    }
}
