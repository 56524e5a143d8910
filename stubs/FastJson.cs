// Stand-in for the FastJson serializer (IceEngine.Json), which no package registry serves: it hands
// on to the framework's System.Text.Json.
using System.Text.Json;

namespace IceEngine.Json
{
	public class JSON
	{
		public static readonly JSON Instance = new JSON();

		public string ToJSON(object obj)
		{
			return JsonSerializer.Serialize(obj);
		}

		/// <summary>
		/// With no target type: what the framework gives for object.
		/// </summary>
		public object ToObject(string json)
		{
			return JsonSerializer.Deserialize<object>(json);
		}
	}
}
