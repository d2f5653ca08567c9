// Stand-in for JsonFx: JsonReader/JsonWriter handing on to Newtonsoft.Json.
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace JsonFx.Json
{
	public static class JsonReader
	{
		/// <summary>
		/// One settings object serves reader and writer alike, so Newtonsoft's JSON rules apply
		/// here, not JsonFx's own.
		/// </summary>
		internal static readonly JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new PrivateSetterResolver() };

		public static T Deserialize<T>(string value)
		{
			return JsonConvert.DeserializeObject<T>(value, settings);
		}
	}

	public static class JsonWriter
	{
		public static string Serialize(object value)
		{
			return JsonConvert.SerializeObject(value, JsonReader.settings);
		}
	}

	// Also fills properties whose setter is private.
	internal class PrivateSetterResolver : DefaultContractResolver
	{
		protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
		{
			JsonProperty property = base.CreateProperty(member, memberSerialization);
			PropertyInfo info = member as PropertyInfo;
			if (!property.Writable && info != null && info.GetSetMethod(true) != null)
				property.Writable = true;
			return property;
		}
	}
}
