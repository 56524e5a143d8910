// Stand-in for the LitJsonX plug-in: it hands on to the LitJson package's JsonMapper.
namespace LitJsonX
{
	public static class JsonMapper
	{
		public static string ToJson(object obj)
		{
			return LitJson.JsonMapper.ToJson(obj);
		}

		public static object ToObject(string json)
		{
			return LitJson.JsonMapper.ToObject(json);
		}
	}
}
