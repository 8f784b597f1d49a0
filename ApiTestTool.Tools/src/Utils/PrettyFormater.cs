/*
 * Guesses the content type of a response body and reformats it by trying JSON, then HTML, then
 * XML, keeping the first that parses. Each failed attempt throws and drops into the next catch.
 */
using AngleSharp.Html.Parser;
using ApiTestTool.Tools.Enums;
using ApiTestTool.Tools.Extensions;
using System.Text.Json;
using System.Xml.Linq;

namespace ApiTestTool.Tools.Utils
{
    public static class PrettyFormater
    {
        public static string Pretty(this string raw, out ContentType contentType)
        {
            string result = raw;

            try
            {
                result = PrettyJson(raw);
                contentType = ContentType.Json;
            }
            catch (Exception)
            {
                try
                {
                    // HTML is only tried when the text contains the lowercase substring "html".
                    // Otherwise the throw moves on to the XML attempt.
                    if (raw.IsNullOrEmpty() || !raw.Contains("html"))
                    {
                        throw new Exception();
                    }

                    result = PrettyHTML(raw);
                    contentType = ContentType.Html;
                }
                catch (Exception)
                {
                    try
                    {
                        result = PrettyXML(raw);
                        contentType = ContentType.Xml;
                    }
                    catch (Exception)
                    {
                        // result still holds raw here, so unrecognised text is returned
                        // unformatted.
                        contentType = ContentType.Text;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Round-trips through an untyped object, which keeps the JSON structure, and writes it
        /// back indented.
        /// </summary>
        private static string PrettyJson(string json) =>
            JsonSerializer.Serialize(
                JsonSerializer.Deserialize<object>(json),
                new JsonSerializerOptions { WriteIndented = true }
            );

        private static string PrettyXML(string xml) => XDocument.Parse(xml).ToString();

        private static string PrettyHTML(string html)
        {
            var parser = new HtmlParser();

            var document = parser.ParseDocument(html);

            var sw = new StringWriter();

            document.ToHtml(sw, new AngleSharp.Html.PrettyMarkupFormatter());

            return sw.ToString();
        }
    }
}
