// Stand-in for the single-file MyJson parser: Parse turns JSON text into a tree of nodes
// (the reading itself is System.Text.Json's); a node is read as a dictionary, list or value.
using System.Collections.Generic;
using System.Text.Json;

public class MyJson
{
    public interface IJsonNode
    {
        IDictionary<string, IJsonNode> asDict();
        IList<IJsonNode> AsList();
        string AsString();
        bool AsBool();
    }

    public static IJsonNode Parse(string json)
    {
        using (JsonDocument doc = JsonDocument.Parse(json))
        {
            return Build(doc.RootElement);
        }
    }

    static IJsonNode Build(JsonElement e)
    {
        Node n = new Node(e.ValueKind);
        switch (e.ValueKind)
        {
            case JsonValueKind.Object:
                n.dict = new Dictionary<string, IJsonNode>();
                foreach (JsonProperty p in e.EnumerateObject())
                    n.dict[p.Name] = Build(p.Value);
                break;
            case JsonValueKind.Array:
                n.list = new List<IJsonNode>();
                foreach (JsonElement item in e.EnumerateArray())
                    n.list.Add(Build(item));
                break;
            case JsonValueKind.String:
                n.text = e.GetString();
                break;
            case JsonValueKind.Null:
            case JsonValueKind.Undefined:
                break;
            default:
                n.text = e.GetRawText();
                break;
        }
        return n;
    }

    class Node : IJsonNode
    {
        readonly JsonValueKind kind;
        public Dictionary<string, IJsonNode> dict;
        public List<IJsonNode> list;
        public string text;

        public Node(JsonValueKind kind)
        {
            this.kind = kind;
        }

        public IDictionary<string, IJsonNode> asDict()
        {
            if (dict == null)
                throw new System.InvalidCastException("json node is " + kind + ", not an object");
            return dict;
        }

        public IList<IJsonNode> AsList()
        {
            if (list == null)
                throw new System.InvalidCastException("json node is " + kind + ", not an array");
            return list;
        }

        // A string's value, a number's or bool's text, null for null; objects and arrays give null.
        public string AsString()
        {
            return text;
        }

        public bool AsBool()
        {
            if (kind == JsonValueKind.True || kind == JsonValueKind.False)
                return kind == JsonValueKind.True;
            return bool.Parse(text);
        }
    }
}
