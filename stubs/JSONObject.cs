// Stand-in for the JSONObject library: a thin wrapper on Newtonsoft.Json with the members
// Promotion reads.
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

public class JSONObject
{
    readonly JToken m_Token;

    public JSONObject(string text) : this(JToken.Parse(text))
    {
    }

    JSONObject(JToken token)
    {
        m_Token = token;
    }

    // Null when there is no such field.
    public JSONObject GetField(string name)
    {
        return m_Token is JObject o && o.TryGetValue(name, out JToken value) ? new JSONObject(value) : null;
    }

    public bool b
    {
        get { return m_Token.Type == JTokenType.Boolean && (bool)m_Token; }
    }

    public string str
    {
        get { return m_Token.Type == JTokenType.String ? (string)m_Token : null; }
    }

    public List<JSONObject> list
    {
        get { return m_Token.Children().Select(t => new JSONObject(t)).ToList(); }
    }
}
