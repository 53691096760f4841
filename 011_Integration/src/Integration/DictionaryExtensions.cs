using System.Collections;

namespace Devart.SytaTor.Integration
{
	static class DictionaryExtensions
	{
		public static object GetValueOrDefault(this IDictionary dictionary, object key, object defaultValue)
		{
			return dictionary.Contains(key) ? dictionary[key] : defaultValue;
		}
	}
}
