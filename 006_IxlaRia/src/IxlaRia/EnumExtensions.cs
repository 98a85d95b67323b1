using System;
using System.ComponentModel;
using System.Reflection;

namespace IxlaRia
{
	public static class EnumExtensions
	{
		/// <summary>
		/// The value's Description attribute, or its name when it has none.
		/// </summary>
		public static string GetDescription(this Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			DescriptionAttribute description = field != null ? field.GetCustomAttribute<DescriptionAttribute>() : null;
			return description != null ? description.Description : value.ToString();
		}
	}
}
