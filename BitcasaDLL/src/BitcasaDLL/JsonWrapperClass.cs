/*
 * Represents parsed JSON values. jsonitemWrapper keeps the kind in type and the raw text in json.
 * The string, number, object and array subclasses keep the decoded value and override the getters
 * and size that apply to them, while the base getters return empty or zero. Booleans have no
 * subclass, and GetBool reads the raw text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace BitcasaDLL
{
	/// <summary>
	/// 建立一下內建的Json解析器的類別
	/// Wrapper
	/// </summary>
	public partial class jsonitemWrapper
	{
		public bool IsError
		{
			get
			{
				// Any error member whose type is not item_null counts as failure, whatever its
				// value.
				if (this["error"].type == jsonitem.itemtype.item_null)
				{
					return false;
				}
				return true;
			}
		}

		public virtual ulong size { get { return 1; } }
		public jsonitem.itemtype type;
		public string json;
		public bool GetBool()
		{
			// A case-sensitive match on the raw text, so only an item_bool written exactly as true
			// gives true.
			if (type == jsonitem.itemtype.item_bool && string.Compare(json, "true") == 0)
			{
				return true;
			}
			return false;
		}
		public virtual string GetString()
		{
			return "";
		}
		public virtual double GetDouble()
		{
			return 0;
		}
		public virtual Int64 GetInteger()
		{
			return 0;
		}
	}
	[System.Reflection.DefaultMember("Item")]
	public class json_stringWrapper : jsonitemWrapper
	{
		string value;
		public json_stringWrapper(string json, string value)
		{
			this.type = jsonitem.itemtype.item_string;
			this.json = json;
			this.value = value;
		}
		public override string GetString()
		{
			return value;
		}
	}

	[System.Reflection.DefaultMember("Item")]
	public class json_numberWrapper : jsonitemWrapper
	{
		public double value;
		public json_numberWrapper(string json, double value)
		{
			this.type = jsonitem.itemtype.item_number;
			this.json = json;
			this.value = value;
		}
		public override double GetDouble()
		{
			return value;
		}

		public override Int64 GetInteger()
		{
			// Parses the raw JSON text rather than casting value, so large integers keep full
			// precision; a text with a fraction or exponent falls back to value.
			Int64 result;
			// For example, "9007199254740993" parses exactly, "1.5e3" falls back to 1500, and
			// "2.7" truncates to 2.
			return Int64.TryParse(json, out result) ? result : (Int64)value;//用Json內部的值
		}
	}
	public class json_objectWrapper : jsonitemWrapper
	{
		/// <summary>
		/// Keyed by member name, with one value per key and no order.
		/// </summary>
		readonly Hashtable members;
		public json_objectWrapper(string json, Hashtable members)
		{
			this.type = jsonitem.itemtype.item_object;
			this.json = json;
			this.members = members;
		}
		public override ulong size { get { return (ulong)members.Count; } }
		/// <summary>
		/// A missing member reads as a null item.
		/// </summary>
		public override jsonitemWrapper this[string key]
		{
			get
			{
				return members[key] as jsonitemWrapper ?? new jsonitemWrapper();
			}
		}
	}
	[System.Reflection.DefaultMember("Item")]
	public class json_arrayWrapper : jsonitemWrapper
	{
		readonly List<jsonitemWrapper> array;
		public json_arrayWrapper(string json, List<jsonitemWrapper> array)
		{
			this.type = jsonitem.itemtype.item_array;
			this.json = json;
			this.array = array;
		}
		public override ulong size { get { return (ulong)array.Count; } }
		public override jsonitemWrapper Items(ulong index)
		{
			// index is cast to int, and an index at or past size throws
			// ArgumentOutOfRangeException.
			return array[(int)index];
		}
	}
}
