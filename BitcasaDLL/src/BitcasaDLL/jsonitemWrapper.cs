using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

namespace BitcasaDLL
{
	/// <summary>
	/// Member and element access, and the wrapper tree built from a JSON text.
	/// </summary>
	public partial class jsonitemWrapper
	{
		/// <summary>
		/// Anything that is not an object answers a null item.
		/// </summary>
		public virtual jsonitemWrapper this[string key]
		{
			get
			{
				return new jsonitemWrapper();
			}
		}

		/// <summary>
		/// Anything that is not an array answers a null item.
		/// </summary>
		public virtual jsonitemWrapper Items(ulong index)
		{
			return new jsonitemWrapper();
		}

		public static jsonitemWrapper Parse(string text)
		{
			using (JsonDocument doc = JsonDocument.Parse(text))
			{
				return Build(doc.RootElement);
			}
		}

		static jsonitemWrapper Build(JsonElement element)
		{
			string json = element.GetRawText();
			switch (element.ValueKind)
			{
				case JsonValueKind.Object:
					Hashtable members = new Hashtable();
					foreach (JsonProperty member in element.EnumerateObject())
					{
						members[member.Name] = Build(member.Value);
					}
					return new json_objectWrapper(json, members);
				case JsonValueKind.Array:
					List<jsonitemWrapper> array = new List<jsonitemWrapper>();
					foreach (JsonElement item in element.EnumerateArray())
					{
						array.Add(Build(item));
					}
					return new json_arrayWrapper(json, array);
				case JsonValueKind.String:
					return new json_stringWrapper(json, element.GetString());
				case JsonValueKind.Number:
					return new json_numberWrapper(json, element.GetDouble());
				case JsonValueKind.True:
				case JsonValueKind.False:
					return new jsonitemWrapper { type = jsonitem.itemtype.item_bool, json = json };
				default:
					return new jsonitemWrapper { json = json };
			}
		}
	}
}
