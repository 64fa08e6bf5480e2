// Stand-in for JsonFx.Json's JsonReader: hands the text on to System.Text.Json, public fields included, member
// names matched as written (case-sensitive); a number sent as a string fills a number field, as JsonFx coerces it.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			PropertyNameCaseInsensitive = false,
			NumberHandling = JsonNumberHandling.AllowReadingFromString,
		};

		public static T Deserialize<T>(string value) { return JsonSerializer.Deserialize<T>(value, options); }
	}
}
