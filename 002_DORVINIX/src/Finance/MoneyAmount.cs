using System;
using System.Globalization;

namespace DORVINIX.Finance
{
	/// <summary>
	/// An amount of dollars held as a whole number of cents. It cannot change once made, so a cost
	/// and its copy never share a changing amount.
	/// </summary>
	public struct MoneyAmount
	{
		/// <summary>
		/// Digits use the invariant culture, so an amount written to a file reads back on any
		/// machine; "$" is the currency symbol Parse accepts.
		/// </summary>
		private static readonly NumberFormatInfo MoneyFormat = CreateMoneyFormat();

		/// <summary>
		/// The largest number of dollars whose cents still fit in a long.
		/// </summary>
		private static readonly decimal MaxDollars = long.MaxValue / 100m;

		private readonly long fCents;

		public MoneyAmount(long cents)
		{
			fCents = cents;
		}

		public long Cents
		{
			get { return fCents; }
		}

		/// <summary>
		/// Reads the forms ToString writes, for example "1234.5", "1,234.56", "$1,234.56" or
		/// "-$12.00", with white space around it allowed. Fractions of a cent are rounded to the
		/// nearest cent, halves away from zero. Any other text, an empty or null one included,
		/// throws a FormatException, and so does an amount too large to hold.
		/// </summary>
		public static MoneyAmount Parse(string s)
		{
			decimal dollars;
			if (!decimal.TryParse(s, NumberStyles.Currency, MoneyFormat, out dollars) || Math.Abs(dollars) > MaxDollars)
				throw new FormatException("'" + s + "' is not a money amount.");
			return new MoneyAmount((long)Math.Round(dollars * 100m, MidpointRounding.AwayFromZero));
		}

		/// <summary>
		/// Two decimals always. withSymbol puts "$" in front of the digits (after a minus sign);
		/// withSeparators groups thousands with commas. (false, false) gives "-1234.50" and
		/// (true, true) gives "-$1,234.50"; Parse reads both back.
		/// </summary>
		public string ToString(bool withSymbol, bool withSeparators)
		{
			decimal dollars = Math.Abs(fCents / 100m);
			string text = dollars.ToString(withSeparators ? "#,##0.00" : "0.00", MoneyFormat);
			if (withSymbol)
				text = "$" + text;
			if (fCents < 0)
				text = "-" + text;
			return text;
		}

		/// <summary>
		/// The plain form, as ToString(false, false), which Parse reads back.
		/// </summary>
		public override string ToString()
		{
			return ToString(false, false);
		}

		public static MoneyAmount operator +(MoneyAmount a, MoneyAmount b)
		{
			return new MoneyAmount(a.fCents + b.fCents);
		}

		private static NumberFormatInfo CreateMoneyFormat()
		{
			NumberFormatInfo format = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
			format.CurrencySymbol = "$";
			return format;
		}
	}
}
