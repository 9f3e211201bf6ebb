// Stand-in for JSONObject, the third-party JSON helper that GPGS_Manager reads quest rewards with: it
// parses a JSON text into an object's keys and values (or an array's items), and prints each back as JSON.
using System.Collections.Generic;
using System.Text.Json;

public class JSONObject
{
    /// <summary>An object's keys, in order (null for any other kind of value).</summary>
    public List<string> keys;
    /// <summary>An object's values, matching keys, or an array's items (null for a plain value).</summary>
    public List<JSONObject> list;
    readonly string m_Json;

    public JSONObject(string str)
    {
        using (JsonDocument document = JsonDocument.Parse(str))
            m_Json = Read(document.RootElement);
    }

    JSONObject(JsonElement element) { m_Json = Read(element); }

    string Read(JsonElement element)
    {
        if (element.ValueKind == JsonValueKind.Object)
        {
            keys = new List<string>();
            list = new List<JSONObject>();
            foreach (JsonProperty property in element.EnumerateObject())
            {
                keys.Add(property.Name);
                list.Add(new JSONObject(property.Value));
            }
        }
        else if (element.ValueKind == JsonValueKind.Array)
        {
            list = new List<JSONObject>();
            foreach (JsonElement item in element.EnumerateArray()) list.Add(new JSONObject(item));
        }
        return element.GetRawText();
    }

    public override string ToString() { return m_Json; }
}
