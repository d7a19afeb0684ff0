// Stand-in for the SimpleJSON bundled with the App42 Unity SDK (JSONNode base node, JSONClass object node).
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	/// <summary>A JSON node. A plain string converts to a string node.</summary>
	public class JSONNode
	{
		public static implicit operator JSONNode(string s)
		{
			return new JSONData(s);
		}

		internal static string Escape(string s)
		{
			var sb = new StringBuilder();
			foreach (char c in s)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					case '\b': sb.Append("\\b"); break;
					case '\f': sb.Append("\\f"); break;
					default:
						if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
						else sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
	}

	/// <summary>A value node; like SimpleJSON, every value is kept and written as a quoted string.</summary>
	internal class JSONData : JSONNode
	{
		readonly string data;
		public JSONData(string s) { data = s; }
		public override string ToString()
		{
			return data == null ? "null" : "\"" + Escape(data) + "\"";
		}
	}

	/// <summary>JSON text kept as written (arrays from the in-process server's answers).</summary>
	internal class JSONRaw : JSONNode
	{
		readonly string json;
		public JSONRaw(string json) { this.json = json; }
		public override string ToString() { return json; }
	}

	/// <summary>A JSON object: keys in insertion order; adding an existing key replaces its value.</summary>
	public class JSONClass : JSONNode, IEnumerable
	{
		readonly List<KeyValuePair<string, JSONNode>> items = new List<KeyValuePair<string, JSONNode>>();

		public void Add(string aKey, JSONNode aItem)
		{
			if (aItem == null) aItem = new JSONData(null);
			int i = items.FindIndex(p => p.Key == aKey);
			if (i >= 0) items[i] = new KeyValuePair<string, JSONNode>(aKey, aItem);
			else items.Add(new KeyValuePair<string, JSONNode>(aKey, aItem));
		}

		public void Add(string aKey, object aItem)
		{
			if (aItem is JSONNode node) { Add(aKey, node); return; }
			Add(aKey, new JSONData(aItem == null ? null : System.Convert.ToString(aItem, CultureInfo.InvariantCulture)));
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public override string ToString()
		{
			var sb = new StringBuilder("{");
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(", ");
				sb.Append('"').Append(Escape(items[i].Key)).Append("\":").Append(items[i].Value.ToString());
			}
			return sb.Append('}').ToString();
		}
	}
}
