using System.Collections.Generic;
using System.Text;

namespace Galvevex
{
	/// <summary>
	/// String helpers used by the script parser and the string lists. Inside the Galvevex
	/// namespaces this class is found before System.String.
	/// </summary>
	public static class String
	{
		public static string RemoveSpaces(string s)
		{
			return s.Replace(" ", string.Empty);
		}

		/// <summary>
		/// Index of the first find that lies outside every open/close pair, or -1. Pairs may nest.
		/// </summary>
		public static int FirstIndexOutsidePairs(string s, string find, string open, string close)
		{
			int depth = 0;

			for (int i = 0; i < s.Length; i++)
			{
				if (string.CompareOrdinal(s, i, open, 0, open.Length) == 0)
					depth++;
				else if (string.CompareOrdinal(s, i, close, 0, close.Length) == 0)
					depth--;
				else if (depth == 0 && string.CompareOrdinal(s, i, find, 0, find.Length) == 0)
					return i;
			}

			return -1;
		}

		public static bool Contains(string s, string find)
		{
			return s.IndexOf(find, System.StringComparison.Ordinal) >= 0;
		}

		/// <summary>
		/// The text between the first open and its matching close, nested pairs included. The
		/// indices are -1 and the result empty when there is no complete pair.
		/// </summary>
		public static string GetContentsOfFirstPair(string s, string open, string close, out int openIndex, out int closeIndex)
		{
			openIndex = s.IndexOf(open, System.StringComparison.Ordinal);
			closeIndex = -1;

			if (openIndex < 0)
				return string.Empty;

			int depth = 0;

			for (int i = openIndex; i < s.Length; i++)
			{
				if (string.CompareOrdinal(s, i, open, 0, open.Length) == 0)
				{
					depth++;
				}
				else if (string.CompareOrdinal(s, i, close, 0, close.Length) == 0 && --depth == 0)
				{
					closeIndex = i;
					return s.Substring(openIndex + open.Length, i - openIndex - open.Length);
				}
			}

			openIndex = -1;
			return string.Empty;
		}

		public static string Replace(string s, string find, string replacement)
		{
			return s.Replace(find, replacement);
		}

		/// <summary>
		/// Removes the characters from startIndex to endIndex, both included.
		/// </summary>
		public static string RemoveRange(string s, int startIndex, int endIndex)
		{
			return s.Remove(startIndex, endIndex - startIndex + 1);
		}

		/// <summary>
		/// Uses the StringList settings, so StringList.Parse reads the result back.
		/// </summary>
		public static string CreateVector(IEnumerable<string> items)
		{
			return StringList.CreateStringRepresentation(items);
		}

		public static string CreateVector(IEnumerable<string> items, string open, string close, string separator)
		{
			StringBuilder sb = new StringBuilder(open);
			bool first = true;

			foreach (string item in items)
			{
				if (!first)
					sb.Append(separator);

				sb.Append(item);
				first = false;
			}

			return sb.Append(close).ToString();
		}
	}
}
