/*
 * Maps each analytics parameter type to the type name written for it: short keywords for scalars
 * and the full IDictionary type name for dictionaries; any other value throws
 * ArgumentOutOfRangeException.
 */
using System;
using System.Collections;

namespace Pelsara.MTF.Analytics.Sheets
{
	public static class AnalyticsParameterTypeExtensions
	{
		public static string ToTypeString(this AnalyticsParameterType parameterType)
		{
			switch(parameterType)
			{
				case AnalyticsParameterType.String:
					return "string";
				case AnalyticsParameterType.Integer:
					return "int";
				case AnalyticsParameterType.Boolean:
					return "bool";
				case AnalyticsParameterType.Float:
					return "float";
				case AnalyticsParameterType.Dictionary:
					return typeof(IDictionary).FullName;
				default:
					throw new ArgumentOutOfRangeException("parameterType", parameterType, null);
			}
		}
	}
}
