// Stand-in for LitJSON (namespace LitJson: JsonMapper, JsonData). The text is parsed for real by System.Text.Json into
// LitJSON's tree, with LitJSON's rules for the members the scripts use: a string reads as itself, a boolean as
// True/False, a number as its value; a JSON null is a null JsonData; a missing key throws KeyNotFoundException.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

namespace LitJson
{
	public static class JsonMapper
	{
		public static JsonData ToObject(string json)
		{
			// LitJSON's reader also accepts single-quoted strings, but System.Text.Json rejects
			// them, so such text throws here.
			JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
			using (JsonDocument doc = JsonDocument.Parse(json, options)) return JsonData.From(doc.RootElement);
		}
	}

	public class JsonData
	{
		object value;                               // string, bool, int, long or double
		List<JsonData> array;
		OrderedDictionary<string, JsonData> obj;    // keeps the order, for indexing an object by position

		internal static JsonData From(JsonElement e)
		{
			JsonData d = new JsonData();
			int i; long l;
			switch (e.ValueKind)
			{
				case JsonValueKind.Null: return null;
				case JsonValueKind.Array: d.array = new List<JsonData>(); foreach (JsonElement x in e.EnumerateArray()) d.array.Add(From(x)); break;
				case JsonValueKind.Object: d.obj = new OrderedDictionary<string, JsonData>(); foreach (JsonProperty p in e.EnumerateObject()) d.obj[p.Name] = From(p.Value); break;
				case JsonValueKind.String: d.value = e.GetString(); break;
				case JsonValueKind.Number: d.value = e.TryGetInt32(out i) ? i : e.TryGetInt64(out l) ? (object)l : e.GetDouble(); break;
				default: d.value = e.GetBoolean(); break;
			}
			return d;
		}

		public int Count
		{
			get
			{
				if (array != null) return array.Count;
				if (obj != null) return obj.Count;
				throw new InvalidOperationException("The JsonData instance has to be initialized first");
			}
		}

		public JsonData this[int index]
		{
			get
			{
				if (array != null) return array[index];
				if (obj != null) return obj.GetAt(index).Value;
				throw new InvalidOperationException("Instance of JsonData is not a collection");
			}
		}

		public JsonData this[string key]
		{
			get
			{
				if (obj == null) throw new InvalidOperationException("Instance of JsonData is not a dictionary");
				return obj[key];
			}
		}

		public int Add(JsonData item)
		{
			if (array == null)
			{
				if (obj != null || value != null) throw new InvalidOperationException("Instance of JsonData is not a list");
				array = new List<JsonData>();
			}
			array.Add(item);
			return array.Count - 1;
		}

		public void Clear() { if (array != null) array.Clear(); if (obj != null) obj.Clear(); }

		public override string ToString()
		{
			if (array != null) return "JsonData array";
			if (obj != null) return "JsonData object";
			if (value == null) return "Uninitialized JsonData";
			return value is double ? ((double)value).ToString(CultureInfo.InvariantCulture) : value.ToString();
		}
	}
}
