// Replacement for the SimpleJSON library (classic 2012 API), written from the game's calls in src/;
// not the original library's code.
// Every value is kept as text; missing keys and out-of-range indexes give lazy nodes that compare equal
// to null and attach themselves to their parent when written into.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public class JSONNode
    {
        public virtual JSONNode this[int aIndex] { get { return null; } set { } }
        public virtual JSONNode this[string aKey] { get { return null; } set { } }
        public virtual string Value { get { return ""; } set { } }
        public virtual int Count { get { return 0; } }

        public virtual void Add(string aKey, JSONNode aItem) { }
        public virtual void Add(JSONNode aItem) { Add("", aItem); }
        public virtual JSONNode Remove(JSONNode aNode) { return aNode; }

        public virtual int AsInt
        {
            get { int v; return int.TryParse(Value, out v) ? v : 0; }
            set { Value = value.ToString(); }
        }
        public virtual float AsFloat
        {
            // Parses with the invariant culture, as does the setter; the classic library uses the
            // current culture, so text with decimal commas reads differently.
            get { float v; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0f; }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }
        public virtual double AsDouble
        {
            get { double v; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0d; }
            set { Value = value.ToString(CultureInfo.InvariantCulture); }
        }
        public virtual bool AsBool
        {
            get { bool v; return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value); }
            set { Value = value ? "true" : "false"; }
        }
        public virtual JSONArray AsArray { get { return this as JSONArray; } }

        public override string ToString() { return "JSONNode"; }

        public static implicit operator JSONNode(string s) { return new JSONData(s); }
        // a lazy node compares equal to null, so it converts to null as well
        public static implicit operator string(JSONNode d) { return (d == null) ? null : d.Value; }

        public static bool operator ==(JSONNode a, object b)
        {
            if (b == null && a is JSONLazyCreator) return true;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object obj) { return ReferenceEquals(this, obj); }
        public override int GetHashCode() { return base.GetHashCode(); }

        internal static string Escape(string s)
        {
            if (s == null) return "";
            var sb = new StringBuilder(s.Length + 2);
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// A null child prints as null; the classic library calls ToString on each child and so
        /// throws on one.
        /// </summary>
        internal static string Write(JSONNode n) { return ReferenceEquals(n, null) ? "null" : n.ToString(); }
    }

    public class JSONArray : JSONNode, IEnumerable
    {
        private readonly List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= m_List.Count) return new JSONLazyCreator(this);
                return m_List[aIndex];
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_List.Count) m_List.Add(value);
                else m_List[aIndex] = value;
            }
        }
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this); }
            set { m_List.Add(value); }
        }
        public override int Count { get { return m_List.Count; } }
        public override void Add(string aKey, JSONNode aItem) { m_List.Add(aItem); }
        public override JSONNode Remove(JSONNode aNode)
        {
            int i = m_List.FindIndex(n => ReferenceEquals(n, aNode));
            if (i >= 0) m_List.RemoveAt(i);
            return aNode;
        }
        public IEnumerator GetEnumerator() { foreach (JSONNode n in m_List) yield return n; }

        public override string ToString()
        {
            var sb = new StringBuilder("[");
            for (int i = 0; i < m_List.Count; i++)
            {
                if (i > 0) sb.Append(',');
                sb.Append(Write(m_List[i]));
            }
            return sb.Append(']').ToString();
        }
    }

    public class JSONClass : JSONNode, IEnumerable
    {
        private readonly OrderedDictionary<string, JSONNode> m_Dict = new OrderedDictionary<string, JSONNode>();

        public override JSONNode this[string aKey]
        {
            get
            {
                JSONNode n;
                if (aKey != null && m_Dict.TryGetValue(aKey, out n)) return n;
                return new JSONLazyCreator(this, aKey);
            }
            set { m_Dict[aKey] = value; }
        }
        public override JSONNode this[int aIndex]
        {
            get
            {
                if (aIndex < 0 || aIndex >= m_Dict.Count) return null;
                return m_Dict.GetAt(aIndex).Value;
            }
            set
            {
                if (aIndex < 0 || aIndex >= m_Dict.Count) return;
                m_Dict.SetAt(aIndex, value);
            }
        }
        public override int Count { get { return m_Dict.Count; } }
        public override void Add(string aKey, JSONNode aItem)
        {
            if (string.IsNullOrEmpty(aKey)) aKey = Guid.NewGuid().ToString();
            m_Dict[aKey] = aItem;
        }
        public override JSONNode Remove(JSONNode aNode)
        {
            for (int i = 0; i < m_Dict.Count; i++)
                if (ReferenceEquals(m_Dict.GetAt(i).Value, aNode)) { m_Dict.RemoveAt(i); break; }
            return aNode;
        }
        /// <summary>Yields KeyValuePair&lt;string, JSONNode&gt; in insertion order.</summary>
        public IEnumerator GetEnumerator() { foreach (KeyValuePair<string, JSONNode> kv in m_Dict) yield return kv; }

        public override string ToString()
        {
            var sb = new StringBuilder("{");
            bool first = true;
            foreach (KeyValuePair<string, JSONNode> kv in m_Dict)
            {
                if (!first) sb.Append(',');
                first = false;
                sb.Append('"').Append(Escape(kv.Key)).Append("\":").Append(Write(kv.Value));
            }
            return sb.Append('}').ToString();
        }
    }

    public class JSONData : JSONNode
    {
        private string m_Data;

        public JSONData(string aData) { m_Data = aData; }
        public JSONData(int aData) { AsInt = aData; }
        public JSONData(float aData) { AsFloat = aData; }
        public JSONData(double aData) { AsDouble = aData; }
        public JSONData(bool aData) { AsBool = aData; }

        public override string Value { get { return m_Data; } set { m_Data = value; } }
        public override string ToString() { return "\"" + Escape(m_Data) + "\""; }
    }

    /// <summary>Stands for a missing key or index; attaches itself to its parent once something is written into it.</summary>
    internal class JSONLazyCreator : JSONNode
    {
        private JSONNode m_Node;
        private readonly string m_Key;

        public JSONLazyCreator(JSONNode aNode) { m_Node = aNode; m_Key = null; }
        public JSONLazyCreator(JSONNode aNode, string aKey) { m_Node = aNode; m_Key = aKey; }

        // can attach only once (as the classic library): a second write through the same lazy node throws
        private T Set<T>(T aVal) where T : JSONNode
        {
            if (m_Key == null) m_Node.Add(aVal);
            else m_Node.Add(m_Key, aVal);
            m_Node = null;
            return aVal;
        }

        public override JSONNode this[int aIndex]
        {
            get { return new JSONLazyCreator(this); }
            set { var tmp = new JSONArray(); tmp.Add(value); Set(tmp); }
        }
        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set { var tmp = new JSONClass(); tmp.Add(aKey, value); Set(tmp); }
        }
        public override void Add(JSONNode aItem) { var tmp = new JSONArray(); tmp.Add(aItem); Set(tmp); }
        public override void Add(string aKey, JSONNode aItem) { var tmp = new JSONClass(); tmp.Add(aKey, aItem); Set(tmp); }

        public override int AsInt { get { Set(new JSONData(0)); return 0; } set { Set(new JSONData(value)); } }
        public override float AsFloat { get { Set(new JSONData(0f)); return 0f; } set { Set(new JSONData(value)); } }
        public override double AsDouble { get { Set(new JSONData(0d)); return 0d; } set { Set(new JSONData(value)); } }
        public override bool AsBool { get { Set(new JSONData(false)); return false; } set { Set(new JSONData(value)); } }
        public override JSONArray AsArray { get { return Set(new JSONArray()); } }

        public override bool Equals(object obj) { return obj == null || ReferenceEquals(this, obj); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return ""; }
    }

    public static class JSON
    {
        /// <summary>Parses any JSON text. Scalars stay text (numbers, true/false, null -> "null");
        /// empty strings "" are dropped (the key is left out), as the classic parser does.</summary>
        public static JSONNode Parse(string aJSON)
        {
            if (aJSON == null) return null;
            int i = 0;
            SkipWs(aJSON, ref i);
            if (i >= aJSON.Length) return null;
            JSONNode n = ParseValue(aJSON, ref i);
            SkipWs(aJSON, ref i);
            // This parser throws FormatException on any malformed input or trailing text; the
            // classic parser skips over much of that and throws only on unbalanced quotes or
            // brackets.
            if (i < aJSON.Length) throw Error(aJSON, i, "unexpected text after the value");
            return n;
        }

        private static Exception Error(string s, int i, string what)
        {
            return new FormatException("JSON Parse: " + what + " at position " + i);
        }

        private static void SkipWs(string s, ref int i)
        {
            while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
        }

        // returns null for the empty string "" (dropped by the caller)
        private static JSONNode ParseValue(string s, ref int i)
        {
            SkipWs(s, ref i);
            if (i >= s.Length) throw Error(s, i, "value expected");
            char c = s[i];
            if (c == '{')
            {
                var obj = new JSONClass();
                i++;
                SkipWs(s, ref i);
                if (i < s.Length && s[i] == '}') { i++; return obj; }
                while (true)
                {
                    SkipWs(s, ref i);
                    if (i >= s.Length || s[i] != '"') throw Error(s, i, "key expected");
                    string key = ParseString(s, ref i);
                    SkipWs(s, ref i);
                    if (i >= s.Length || s[i] != ':') throw Error(s, i, "':' expected");
                    i++;
                    JSONNode v = ParseValue(s, ref i);
                    if (!ReferenceEquals(v, null)) obj.Add(key, v);
                    SkipWs(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    if (i < s.Length && s[i] == '}') { i++; return obj; }
                    throw Error(s, i, "',' or '}' expected");
                }
            }
            if (c == '[')
            {
                var arr = new JSONArray();
                i++;
                SkipWs(s, ref i);
                if (i < s.Length && s[i] == ']') { i++; return arr; }
                while (true)
                {
                    JSONNode v = ParseValue(s, ref i);
                    if (!ReferenceEquals(v, null)) arr.Add(v);
                    SkipWs(s, ref i);
                    if (i < s.Length && s[i] == ',') { i++; continue; }
                    if (i < s.Length && s[i] == ']') { i++; return arr; }
                    throw Error(s, i, "',' or ']' expected");
                }
            }
            if (c == '"')
            {
                string str = ParseString(s, ref i);
                return str.Length == 0 ? null : new JSONData(str);
            }
            int start = i;
            while (i < s.Length && s[i] != ',' && s[i] != '}' && s[i] != ']' && !char.IsWhiteSpace(s[i])) i++;
            if (i == start) throw Error(s, i, "value expected");
            return new JSONData(s.Substring(start, i - start));
        }

        private static string ParseString(string s, ref int i)
        {
            var sb = new StringBuilder();
            i++; // opening quote
            while (i < s.Length)
            {
                char c = s[i++];
                if (c == '"') return sb.ToString();
                if (c != '\\') { sb.Append(c); continue; }
                if (i >= s.Length) break;
                char e = s[i++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'u':
                        if (i + 4 > s.Length) throw Error(s, i, "bad \\u escape");
                        sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber));
                        i += 4;
                        break;
                    default: sb.Append(e); break; // \" \\ \/ and anything else: the character itself
                }
            }
            throw Error(s, i, "unterminated string");
        }
    }
}
