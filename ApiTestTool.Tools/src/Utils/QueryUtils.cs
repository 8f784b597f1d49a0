/*
 * Builds a query string from name-value pairs and splits a URI's query back into such pairs.
 * Neither direction escapes or unescapes the text.
 */
using ApiTestTool.Tools.Extensions;

namespace ApiTestTool.Tools.Utils
{
    public static class QueryUtils
    {
        public static string BuildQuery(IEnumerable<ValueTuple<string, string>> data)
        {
            if (data == null || !data.Any())
            {
                return string.Empty;
            }

            string query = string.Empty;

            foreach ((string item1, string item2) in data)
            {
                // The first pair gets '?' and later ones '&', so [(a,1),(b,2)] gives ?a=1&b=2.
                query += (query == string.Empty ? @"?" : @"&") + item1 + "=" + item2;
            }

            return query;
        }

        public static List<ValueTuple<string, string>> ParseQuery(Uri url)
        {
            var data = new List<ValueTuple<string, string>>();

            if (url.Query.IsNullOrEmpty())
            {
                return data;
            }

            var queryString = url.Query;

            // Drops the leading '?' of Uri.Query. A pair like flag or a=b=c does not split into
            // exactly two fragments and throws.
            foreach (string pair in queryString[1..^0].Split("&"))
            {
                string[] fragments = pair.Split("=");

                if (fragments.Length != 2)
                {
                    throw new Exception("Wrong format");
                }

                data.Add(new(fragments[0], fragments[1]));
            }

            return data;
        }
    }
}
