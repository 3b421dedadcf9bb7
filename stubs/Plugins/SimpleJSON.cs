// Stand-in for SimpleJSON (the Unify-wiki SimpleJSON.cs: JSON.Parse, JSONNode). The text is parsed for real by
// System.Text.Json; a node is read by key or position and as a string (a number as its text, a boolean as true/false).
// As in SimpleJSON, a missing key or position and a JSON null read as null, and so does anything read from them.
using System.Collections.Generic;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON)) return null;
			using (JsonDocument doc = JsonDocument.Parse(aJSON)) return new JSONNode(doc.RootElement);
		}
	}

	public class JSONNode
	{
		static readonly JSONNode missing = new JSONNode();
		readonly string value;
		// an array's items (no key) or an object's members, in order
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		JSONNode() { }
		internal JSONNode(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Array: value = ""; foreach (JsonElement x in e.EnumerateArray()) items.Add(new KeyValuePair<string, JSONNode>(null, new JSONNode(x))); break;
				case JsonValueKind.Object: value = ""; foreach (JsonProperty p in e.EnumerateObject()) items.Add(new KeyValuePair<string, JSONNode>(p.Name, new JSONNode(p.Value))); break;
				case JsonValueKind.String: value = e.GetString(); break;
				case JsonValueKind.Null: value = null; break;
				default: value = e.GetRawText(); break;
			}
		}

		public JSONNode this[int aIndex] { get { return aIndex >= 0 && aIndex < items.Count ? items[aIndex].Value : missing; } }
		public JSONNode this[string aKey] { get { return items.FindLast(i => i.Key == aKey).Value ?? missing; } }

		public static implicit operator string(JSONNode d) { return d == null ? null : d.value; }
	}
}
