/*
 * Information field holding a DateTime. It shows the value as the short date plus the short time
 * and parses text back with DateTime.Parse under the current culture.
 */
using System;

using Galvevex;

namespace DORVINIX.Core
{
	public class DateTimeInformationField : InformationField
	{

		public DateTimeInformationField(string group, string name, DateTime value)
			: base(group, name, value)
		{
			
		}

		protected override string GetStringValue()
		{
			return ((DateTime)fValue).ToShortDateString() + " " + ((DateTime)fValue).ToShortTimeString();
		}

		protected override void SetStringValue(string value)
		{
			fValue = DateTime.Parse(value);
		}

		static DateTime ParseDateTime(string data)
		{
			return DateTime.Parse(data);
		}

		/// <summary>
		/// Formats the date part only and drops the time.
		/// </summary>
		static string DateTimeToString(object value)
		{
			return ((DateTime)value).ToShortDateString();
		}
	}

}
