// Stand-in for the games portal SDK's JSON class: named numbers only, as the game stores them.
using System.Collections.Generic;

public class JSONObject {
	public float n;
	readonly Dictionary<string, JSONObject> fields = new Dictionary<string, JSONObject>();

	public void AddField(string name, float number) {
		fields[name] = new JSONObject { n = number };
	}

	/// <summary>The field of that name, or null when it is absent.</summary>
	public JSONObject this[string name] {
		get {
			JSONObject field;
			return fields.TryGetValue(name, out field) ? field : null;
		}
	}
}
