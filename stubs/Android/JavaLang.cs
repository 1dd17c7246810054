// Stand-in for the plain Java classes the code builds through the bridge: String, HashMap, ArrayList, org.json.JSONObject.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Android
{
	[JavaClass("java.lang.String")]
	public sealed class JavaString
	{
		readonly string value;
		public JavaString(string value) { this.value = value; }
		public override string ToString() { return value; }
		public override bool Equals(object o) { return o is JavaString && ((JavaString)o).value == value; }
		public override int GetHashCode() { return value == null ? 0 : value.GetHashCode(); }
	}

	[JavaClass("java.util.HashMap")]
	public sealed class JavaHashMap
	{
		public readonly Dictionary<object, object> entries = new Dictionary<object, object>();

		public object put(object key, object value)
		{
			// Java's HashMap accepts a null key; here the Dictionary throws on one.
			object old;
			entries.TryGetValue(key, out old);
			entries[key] = value;
			return old;
		}

		public object get(object key)
		{
			object value;
			return entries.TryGetValue(key, out value) ? value : null;
		}
	}

	[JavaClass("java.util.ArrayList")]
	public sealed class JavaArrayList
	{
		public readonly List<object> items = new List<object>();
		public bool add(object item) { items.Add(item); return true; }
		public int size() { return items.Count; }
		public object get(int index) { return items[index]; }
	}

	// A JSON object kept as its text; bad text throws as in Java (org.json.JSONException).
	[JavaClass("org.json.JSONObject")]
	public sealed class JSONObject
	{
		readonly string text;

		public JSONObject(string text)
		{
			try
			{
				using (JsonDocument doc = JsonDocument.Parse(text))
				{
					if (doc.RootElement.ValueKind != JsonValueKind.Object) throw new AndroidJavaException("org.json.JSONException: not a JSON object: " + text);
					// Keeps the input's own spacing, whereas Java's JSONObject.toString writes the
					// object back in compact form.
					this.text = doc.RootElement.GetRawText();
				}
			}
			catch (JsonException e)
			{
				throw new AndroidJavaException("org.json.JSONException: " + e.Message);
			}
		}

		public override string ToString() { return text; }
		public string toString() { return text; }
	}
}
