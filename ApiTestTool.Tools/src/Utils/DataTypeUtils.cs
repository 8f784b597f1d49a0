/*
 * Maps between DataType, CLR types and schema type names, converts user-entered strings into typed
 * values, and supplies default text. ParseValue produces the same long, double, string and bool
 * types that GetDataType(Type) recognises.
 */
using ApiTestTool.Tools.Enums;

namespace ApiTestTool.Tools.Utils
{
    public static class DataTypeUtils
    {
        /// <summary>
        /// Collapses every DataType onto one of Integer, Number, String or Boolean. Object and
        /// Unknown are treated as Boolean and Array as Integer, and values outside the named cases
        /// pass through unchanged.
        /// </summary>
        public static DataType GetOperativeDataType(DataType type) =>
            type switch
            {
                DataType.Object => DataType.Boolean,
                DataType.Boolean => DataType.Boolean,
                DataType.Unknown => DataType.Boolean,
                DataType.Array => DataType.Integer,
                DataType.Integer => DataType.Integer,
                DataType.Number => DataType.Number,
                DataType.String => DataType.String,
                _ => type
            };

        /// <summary>
        /// Only exact type matches count, so int or float map to Unknown rather than Integer or
        /// Number.
        /// </summary>
        public static DataType GetDataType(Type type)
        {
            if (type == typeof(long)) return DataType.Integer;
            if (type == typeof(double)) return DataType.Number;
            if (type == typeof(string)) return DataType.String;
            if (type == typeof(bool)) return DataType.Boolean;

            return DataType.Unknown;
        }

        /// <summary>
        /// Names are matched case-sensitively, so "Integer" gives Unknown.
        /// </summary>
        public static DataType GetDataType(this string type) =>
            type switch
            {
                "integer" => DataType.Integer,
                "number" => DataType.Number,
                "string" => DataType.String,
                "boolean" => DataType.Boolean,
                "array" => DataType.Array,
                "object" => DataType.Object,
                _ => DataType.Unknown
            };

        /// <summary>
        /// On success outValue holds a boxed long, double, string or bool. Parse failures and the
        /// Array, Object or Unknown types return false with outValue null. For example, "12" as
        /// Integer gives 12L, while "abc" returns false.
        /// </summary>
        public static bool ParseValue(DataType type, string value, out object outValue)
        {
            switch (type)
            {
                case DataType.Integer:
                    {
                        if (long.TryParse(value, out long i))
                        {
                            outValue = i;
                            return true;
                        }
                        break;
                    }
                case DataType.Number:
                    {
                        if (double.TryParse(value, out double d))
                        {
                            outValue = d;
                            return true;
                        }
                        break;
                    }
                case DataType.String:
                    {
                        outValue = value;
                        return true;
                    }
                case DataType.Boolean:
                    {
                        if (bool.TryParse(value, out bool b))
                        {
                            outValue = b;
                            return true;
                        }
                        break;
                    }
            }

            outValue = null;
            return false;
        }

        /// <summary>
        /// Returns text that ParseValue accepts for the same type ("0", "0", empty, "False").
        /// Array, Object and Unknown get an empty string.
        /// </summary>
        public static string GetDefaultValue(DataType type) =>
            type switch
            {
                DataType.Integer => 0.ToString(),
                DataType.Number => 0.0.ToString(),
                DataType.String => string.Empty,
                DataType.Boolean => false.ToString(),
                _ => string.Empty
            };
    }
}
