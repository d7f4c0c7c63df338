// Stand-in for the SimpleJSON library: JSON.Parse, the string indexer and AsInt, handed on to
// System.Text.Json. A missing key gives null; text that is not JSON makes Parse return null.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            if (text == null)
                return null;

            try
            {
                using (JsonDocument document = JsonDocument.Parse(text))
                {
                    return new JSONNode(document.RootElement.Clone());
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }

    public class JSONNode
    {
        private readonly JsonElement m_element;

        internal JSONNode(JsonElement element)
        {
            m_element = element;
        }

        /// <summary>The member with this key, or null when this is not an object or has no such key.</summary>
        public JSONNode this[string key]
        {
            get
            {
                JsonElement member;
                if (m_element.ValueKind == JsonValueKind.Object && m_element.TryGetProperty(key, out member))
                    return new JSONNode(member);
                return null;
            }
        }

        /// <summary>A number (or a string holding one) as an int; 0 when it is not one.</summary>
        public int AsInt
        {
            get
            {
                int result;
                if (m_element.ValueKind == JsonValueKind.Number && m_element.TryGetInt32(out result))
                    return result;

                double number;
                if (m_element.ValueKind == JsonValueKind.Number && m_element.TryGetDouble(out number))
                    return (int)number;

                if (m_element.ValueKind == JsonValueKind.String && int.TryParse(m_element.GetString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                    return result;

                return 0;
            }
        }

        public override string ToString()
        {
            return m_element.GetRawText();
        }
    }
}
