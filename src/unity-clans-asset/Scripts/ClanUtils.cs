using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public static class ClanUtils {

	// a form POST to the clan server: lists and dictionaries as JSON text, bool as 1 / 0, the rest as text
	public static WWW GetWWW (Dictionary<string, object> post_data) {
		WWWForm form = new WWWForm();
		foreach (KeyValuePair<string, object> field in post_data) {
			object value = field.Value;
			string text;
			if (value is bool)
				text = (bool)value ? "1" : "0";
			else if (value is IDictionary || value is IList)
				text = System.Text.Json.JsonSerializer.Serialize(value);
			else
				text = System.Convert.ToString(value, CultureInfo.InvariantCulture);
			form.AddField(field.Key, text);
		}
		return new WWW(ClanConfig.URL, form);
	}
}
