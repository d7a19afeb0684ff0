// Stand-in for the JSONObject library (global namespace): parses JSON text into a tree and writes it back.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class JSONObject
{
	enum Kind { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	Kind kind = Kind.NULL;
	/// <summary>Text of a number or bool as written.</summary>
	string raw;
	List<JSONObject> list;

	/// <summary>Field names of an object, in order.</summary>
	public List<string> keys;
	/// <summary>The value of a string node (null for other kinds, as in the library).</summary>
	public string str;

	JSONObject() { }

	/// <summary>Parses the text; text that is not JSON gives a null node. The extra parameters are accepted and ignored.</summary>
	public JSONObject(string str, int maxDepth = -2, bool storeExcessLevels = false, bool strict = false)
	{
		if (string.IsNullOrEmpty(str)) return;
		int i = 0;
		JSONObject parsed = Parser.Value(str, ref i);
		Parser.SkipWs(str, ref i);
		if (parsed == null || i != str.Length) return;
		kind = parsed.kind; raw = parsed.raw; list = parsed.list; keys = parsed.keys; this.str = parsed.str;
	}

	public static JSONObject StringObject(string val)
	{
		return new JSONObject { kind = Kind.STRING, str = val };
	}

	public JSONObject this[string index]
	{
		get { return GetField(index); }
	}

	public JSONObject GetField(string name)
	{
		if (kind != Kind.OBJECT) return null;
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	public void SetField(string name, JSONObject obj)
	{
		if (kind != Kind.OBJECT)
		{
			kind = Kind.OBJECT; keys = new List<string>(); list = new List<JSONObject>(); str = null; raw = null;
		}
		if (obj == null) obj = new JSONObject();
		int i = keys.IndexOf(name);
		if (i >= 0) list[i] = obj;
		else { keys.Add(name); list.Add(obj); }
	}

	public void SetField(string name, int val)
	{
		SetField(name, new JSONObject { kind = Kind.NUMBER, raw = val.ToString(CultureInfo.InvariantCulture) });
	}

	public override string ToString()
	{
		var sb = new StringBuilder();
		Write(sb);
		return sb.ToString();
	}

	void Write(StringBuilder sb)
	{
		switch (kind)
		{
			case Kind.STRING: WriteString(sb, str); break;
			case Kind.NUMBER:
			// Numbers are written back exactly as the text they were read from, whereas the
			// library keeps them as numeric values and prints those.
			case Kind.BOOL: sb.Append(raw); break;
			case Kind.ARRAY:
				sb.Append('[');
				for (int i = 0; i < list.Count; i++) { if (i > 0) sb.Append(','); list[i].Write(sb); }
				sb.Append(']');
				break;
			case Kind.OBJECT:
				sb.Append('{');
				for (int i = 0; i < list.Count; i++)
				{
					if (i > 0) sb.Append(',');
					WriteString(sb, keys[i]); sb.Append(':'); list[i].Write(sb);
				}
				sb.Append('}');
				break;
			default: sb.Append("null"); break;
		}
	}

	static void WriteString(StringBuilder sb, string s)
	{
		sb.Append('"').Append(SimpleJSON.JSONNode.Escape(s ?? "")).Append('"');
	}

	/// <summary>A small recursive-descent JSON reader; returns null on bad input.</summary>
	static class Parser
	{
		public static void SkipWs(string s, ref int i)
		{
			while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
		}

		public static JSONObject Value(string s, ref int i)
		{
			SkipWs(s, ref i);
			if (i >= s.Length) return null;
			char c = s[i];
			if (c == '{') return Obj(s, ref i);
			if (c == '[') return Arr(s, ref i);
			if (c == '"') { string v = Str(s, ref i); return v == null ? null : new JSONObject { kind = Kind.STRING, str = v }; }
			if (Word(s, ref i, "true")) return new JSONObject { kind = Kind.BOOL, raw = "true" };
			if (Word(s, ref i, "false")) return new JSONObject { kind = Kind.BOOL, raw = "false" };
			if (Word(s, ref i, "null")) return new JSONObject();
			int start = i;
			while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
			string num = s.Substring(start, i - start);
			double d;
			if (num.Length == 0 || !double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return null;
			return new JSONObject { kind = Kind.NUMBER, raw = num };
		}

		static bool Word(string s, ref int i, string w)
		{
			if (string.CompareOrdinal(s, i, w, 0, w.Length) != 0) return false;
			i += w.Length;
			return true;
		}

		static JSONObject Obj(string s, ref int i)
		{
			var o = new JSONObject { kind = Kind.OBJECT, keys = new List<string>(), list = new List<JSONObject>() };
			i++;
			SkipWs(s, ref i);
			if (i < s.Length && s[i] == '}') { i++; return o; }
			while (true)
			{
				SkipWs(s, ref i);
				if (i >= s.Length || s[i] != '"') return null;
				string k = Str(s, ref i);
				SkipWs(s, ref i);
				if (k == null || i >= s.Length || s[i] != ':') return null;
				i++;
				JSONObject v = Value(s, ref i);
				if (v == null) return null;
				o.keys.Add(k); o.list.Add(v);
				SkipWs(s, ref i);
				if (i >= s.Length) return null;
				if (s[i] == ',') { i++; continue; }
				if (s[i] == '}') { i++; return o; }
				return null;
			}
		}

		static JSONObject Arr(string s, ref int i)
		{
			var a = new JSONObject { kind = Kind.ARRAY, list = new List<JSONObject>() };
			i++;
			SkipWs(s, ref i);
			if (i < s.Length && s[i] == ']') { i++; return a; }
			while (true)
			{
				JSONObject v = Value(s, ref i);
				if (v == null) return null;
				a.list.Add(v);
				SkipWs(s, ref i);
				if (i >= s.Length) return null;
				if (s[i] == ',') { i++; continue; }
				if (s[i] == ']') { i++; return a; }
				return null;
			}
		}

		static string Str(string s, ref int i)
		{
			var sb = new StringBuilder();
			i++;
			while (i < s.Length)
			{
				char c = s[i++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				if (i >= s.Length) return null;
				char e = s[i++];
				switch (e)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						int code;
						if (i + 4 > s.Length || !int.TryParse(s.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code)) return null;
						sb.Append((char)code);
						i += 4;
						break;
					default: sb.Append(e); break;
				}
			}
			return null;
		}
	}
}
