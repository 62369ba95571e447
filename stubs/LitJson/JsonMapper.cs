// Stand-in for LitJson (JsonMapper, JsonData): hands the parsing on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            using (var doc = JsonDocument.Parse(json))
            {
                return new JsonData(doc.RootElement.Clone());
            }
        }

        // Public fields and properties by name, as LitJson maps them; unknown names are skipped.
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T ToObject<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }

        public static object ToObject(string json, System.Type type)
        {
            return JsonSerializer.Deserialize(json, type, options);
        }
    }

    public class JsonData
    {
        readonly JsonElement element;

        internal JsonData(JsonElement element) { this.element = element; }

        public ICollection<string> Keys
        {
            get
            {
                // On a value that is not an object this stub returns no keys, whereas LitJson's
                // JsonData throws InvalidOperationException.
                if (element.ValueKind != JsonValueKind.Object) return new string[0];
                return element.EnumerateObject().Select(p => p.Name).ToList();
            }
        }

        public JsonData this[string key] { get { return new JsonData(element.GetProperty(key)); } }

        public string ToJson() { return element.GetRawText(); }

        public override string ToString()
        {
            // For objects, arrays and booleans this stub returns the raw JSON text ("true").
            // LitJson's JsonData gives "JsonData object", "JsonData array" or "True".
            return element.ValueKind == JsonValueKind.String ? element.GetString() : element.GetRawText();
        }
    }
}
