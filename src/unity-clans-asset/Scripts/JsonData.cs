using System.Collections.Generic;

public delegate void CallbackJsonAll (JsonData data, string text);
public delegate void CallbackJsonData (JsonData data);
public delegate void CallbackJsonText (string text);

// the clan server's answer: {"response":{"row":{...}}} or {"response":{"rows":[...]}}, every value a string;
// on failure {"error":{"message":"...","code":N}}
public class JsonData {
	public Response response;
	public Error error;

	public class Response {
		public Dictionary<string, string> row;
		public Dictionary<string, string>[] rows;
	}

	public class Error {
		public string message;
		public int code;
	}
}
