// Stand-in for the JSONObject library: a JSON value read and written by System.Text.Json.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
	static readonly JsonSerializerOptions compact = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static readonly JsonSerializerOptions indented = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, WriteIndented = true };

	readonly JsonNode node;
	public string str;
	public float n;

	public JSONObject()
	{
		node = new JsonObject();
	}

	public JSONObject(string json) : this(JsonNode.Parse(json))
	{
	}

	/// <summary>
	/// maxDepth, storeExcessLevels and strict are ignored here, unlike the JSONObject library,
	/// which applies them while parsing.
	/// </summary>
	public JSONObject(string json, int maxDepth, bool storeExcessLevels, bool strict) : this(json)
	{
	}

	JSONObject(JsonNode node)
	{
		this.node = node;
		if (node == null)
			return;
		JsonValueKind kind = node.GetValueKind();
		if (kind == JsonValueKind.String)
			str = node.GetValue<string>();
		else if (kind == JsonValueKind.Number)
			n = float.Parse(node.ToJsonString(), CultureInfo.InvariantCulture);
	}

	public void AddField(string name, string value)
	{
		node[name] = value;
	}

	public void AddField(string name, int value)
	{
		node[name] = value;
	}

	public void AddField(string name, float value)
	{
		node[name] = value;
	}

	public JSONObject GetField(string name)
	{
		JsonNode field;
		if (node is JsonObject fields && fields.TryGetPropertyValue(name, out field))
			return new JSONObject(field);
		return null;
	}

	public string ToString(bool pretty)
	{
		if (node == null)
			return "null";
		return node.ToJsonString(pretty ? indented : compact);
	}
}
