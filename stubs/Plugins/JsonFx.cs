// Stand-in for the JsonFx library: hands on to System.Text.Json with public fields included.
using System.Text.Json;

namespace JsonFx.Json {
	public class JsonReader {
		public static T Deserialize<T>(string value) => JsonSerializer.Deserialize<T>(value, JsonWriter.Options);
	}

	public class JsonWriter {
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
		public static string Serialize(object value) => JsonSerializer.Serialize(value, value.GetType(), Options);
	}
}
