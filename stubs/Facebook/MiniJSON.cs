// Stand-in for the Facebook SDK's Facebook.MiniJSON.Json: handed on to System.Text.Json. Objects
// come back as Dictionary<string, object>, arrays as List<object>, whole numbers as long, other
// numbers as double, then string, bool or null. Text that is not JSON gives null.
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace Facebook.MiniJSON
{
    public static class Json
    {
        private static readonly JsonSerializerOptions s_options = new JsonSerializerOptions
        {
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        };

        public static object Deserialize(string json)
        {
            if (json == null)
                return null;

            try
            {
                using (JsonDocument document = JsonDocument.Parse(json))
                {
                    return _ToObject(document.RootElement);
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public static string Serialize(object obj)
        {
            return JsonSerializer.Serialize(obj, s_options);
        }

        private static object _ToObject(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    Dictionary<string, object> dict = new Dictionary<string, object>();
                    foreach (JsonProperty property in element.EnumerateObject())
                        dict[property.Name] = _ToObject(property.Value);
                    return dict;
                case JsonValueKind.Array:
                    List<object> list = new List<object>();
                    foreach (JsonElement item in element.EnumerateArray())
                        list.Add(_ToObject(item));
                    return list;
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long whole;
                    // A whole number beyond long range becomes a double here. MiniJSON parses any
                    // number without a '.' as long, giving 0 on overflow.
                    if (element.TryGetInt64(out whole))
                        return whole;
                    return element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}
