// Stand-in for the JSONObject library, which no registry serves: the members that
// GPSDKAndroidSettings calls, handing on to System.Text.Json.
using System.Text.Json;

public class JSONObject
{
	private readonly JsonElement element;

	public JSONObject(string str)
	{
		element = JsonDocument.Parse(str).RootElement;
	}

	private JSONObject(JsonElement element)
	{
		this.element = element;
	}

	public JSONObject this[string key]
	{
		get { return new JSONObject(element.GetProperty(key)); }
	}

	public JSONObject this[int index]
	{
		get { return new JSONObject(element[index]); }
	}

	public string str
	{
		get { return element.GetString(); }
	}
}
