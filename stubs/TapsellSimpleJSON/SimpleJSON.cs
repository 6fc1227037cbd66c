// Small working replacement of the SimpleJSON parser that an ad SDK bundles (namespace
// TapsellSimpleJSON), built on System.Text.Json, with only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace TapsellSimpleJSON
{
    public static class JSON
    {
        /// <summary>Null for null, "" or text that is not JSON.</summary>
        public static JSONNode Parse(string aJSON)
        {
            if (string.IsNullOrEmpty(aJSON)) return null;
            try { return JSONNode.Wrap(JsonNode.Parse(aJSON), false); }
            catch (JsonException) { return null; }
        }
    }

    public class JSONNode
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        internal JsonNode node;
        /// <summary>An absent key or a JSON null: it compares equal to null.</summary>
        bool missing;

        internal static JSONNode Wrap(JsonNode node, bool missing)
            => node is JsonArray ? new JSONArray { node = node } : new JSONNode { node = node, missing = missing || node == null };

        public JSONNode this[string aKey]
            => node is JsonObject o && o.TryGetPropertyValue(aKey, out var v) ? Wrap(v, false) : Wrap(null, true);

        public JSONArray AsArray => this as JSONArray ?? new JSONArray { node = new JsonArray() };

        /// <summary>Reads a number or a numeric string; 0 otherwise.</summary>
        public int AsInt => int.TryParse(Value, out int v) ? v : (double.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double d) ? (int)d : 0);

        /// <summary>The bare value: a string without its quotes, anything else as its JSON text.</summary>
        string Value => missing ? null : node is JsonValue v && v.TryGetValue(out string s) ? s : node.ToJsonString(options);

        /// <summary>The JSON text: a string keeps its quotes; an absent key gives "".</summary>
        public override string ToString() => missing ? "" : node.ToJsonString(options);

        public static implicit operator string(JSONNode d) => d?.Value;

        public static bool operator ==(JSONNode a, object b)
        {
            if (b is null) return a is null || a.missing;
            if (a is null) return b is JSONNode n && n.missing;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(JSONNode a, object b) => !(a == b);
        public override bool Equals(object obj) => this == obj;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class JSONArray : JSONNode, IEnumerable<JSONNode>
    {
        public int Count => ((JsonArray)node).Count;
        public IEnumerator<JSONNode> GetEnumerator()
        {
            foreach (var item in (JsonArray)node) yield return Wrap(item, false);
        }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
