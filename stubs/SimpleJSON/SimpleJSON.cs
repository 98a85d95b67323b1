// Stand-in for SimpleJSON (the small JSON node library the Nimble SDK hands its answers in):
// JSONNode, JSONArray and JSON.Parse, on Newtonsoft.Json. A missing key reads as an empty node.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
	public class JSONNode
	{
		internal readonly JToken token;
		readonly JContainer parent;
		readonly object key;

		internal JSONNode(JToken token, JContainer parent = null, object key = null)
		{
			this.token = token;
			this.parent = parent;
			this.key = key;
		}

		internal static JSONNode Wrap(JToken token, JContainer parent, object key)
		{
			return token is JArray array ? new JSONArray(array) : new JSONNode(token, parent, key);
		}

		public JSONNode this[string name]
		{
			get { return Wrap(token is JObject o ? o[name] : null, token as JObject, name); }
			set { ((JObject)token)[name] = value != null ? value.token ?? JValue.CreateNull() : JValue.CreateNull(); }
		}

		public JSONNode this[int index]
		{
			get { return Wrap(token is JArray a && index >= 0 && index < a.Count ? a[index] : null, token as JArray, index); }
		}

		/// <summary>The node's text: a string as is, other values in JSON form, "" when missing.</summary>
		public string Value
		{
			get { return token == null || token.Type == JTokenType.Null ? "" : token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None); }
			// A node with no parent, such as the root from Parse, ignores the new text here; a
			// value node in SimpleJSON itself takes it.
			set { if (parent != null) parent[key] = value; }
		}

		public int AsInt { get { int v; return int.TryParse(Value, out v) ? v : 0; } }
		/// <summary>
		/// Only text that parses as a boolean counts here, so "1" or "yes" reads as false;
		/// SimpleJSON itself treats any other non-empty value as true.
		/// </summary>
		public bool AsBool { get { bool v; return bool.TryParse(Value, out v) && v; } }
		public JSONArray AsArray { get { return token as JArray != null ? new JSONArray((JArray)token) : null; } }
		public int Count { get { return token is JContainer c ? c.Count : 0; } }

		public IEnumerable<JSONNode> Childs
		{
			get
			{
				var container = token as JContainer;
				return container == null ? Enumerable.Empty<JSONNode>() : token is JObject o
					? o.Properties().Select(p => Wrap(p.Value, o, p.Name))
					: container.Children().Select((c, i) => Wrap(c, container, i));
			}
		}

		public override string ToString() { return token == null ? "" : token.ToString(Formatting.None); }

		/// <summary>The node as indented JSON, each line starting with the prefix.</summary>
		public string ToString(string prefix)
		{
			return token == null ? "" : string.Join("\n", token.ToString(Formatting.Indented).Split('\n').Select(l => prefix + l.TrimEnd('\r')));
		}

		public static implicit operator string(JSONNode node) { return node == null || node.token == null ? null : node.Value; }
		public static implicit operator JSONNode(string text) { return new JSONNode(new JValue(text)); }
	}

	public class JSONArray : JSONNode
	{
		internal JSONArray(JArray array) : base(array) { }
	}

	public static class JSON
	{
		public static JSONNode Parse(string json) { return JSONNode.Wrap(JToken.Parse(json), null, null); }
	}
}
