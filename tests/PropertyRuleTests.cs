/*
 * Checks MoneyAmount parsing and formatting and CostGroup totals, counts and copies, with no
 * windows involved.
 */
using System;
using DORVINIX.Finance;
using Xunit;

namespace Tests
{
	public class PropertyRuleTests
	{
		[Fact]
		public void MoneyAmountReadsTheFormsItWrites()
		{
			// Amounts are held in cents: $1,234.50 is 123450, surrounding spaces are ignored, and
			// -1.005 rounds to -101, away from zero.
			Assert.Equal(123450, MoneyAmount.Parse("$1,234.50").Cents);
			Assert.Equal(1200, MoneyAmount.Parse(" 12 ").Cents);
			Assert.Equal(-101, MoneyAmount.Parse("-1.005").Cents);
			// Null, empty, malformed and overly large text must all throw FormatException.
			foreach (string bad in new string[] { "abc", "", null, "12,34.5x", "999999999999999999" })
				Assert.Throws<FormatException>(delegate { MoneyAmount.Parse(bad); });

			MoneyAmount amount = new MoneyAmount(-123450);
			Assert.Equal("-1234.50", amount.ToString());
			Assert.Equal("-$1,234.50", amount.ToString(true, true));
			// All four combinations of symbol and separators must parse back to the same cents.
			foreach (bool symbol in new bool[] { false, true })
				foreach (bool separators in new bool[] { false, true })
					Assert.Equal(amount.Cents, MoneyAmount.Parse(amount.ToString(symbol, separators)).Cents);
		}

		[Fact]
		public void CostGroupTotalsCountAndCopyNestedGroups()
		{
			// Each group gets its parent in the constructor and is also attached with Add.
			CostGroup root = new CostGroup("Root", null);
			CostGroup child = new CostGroup("Child", root);
			CostGroup grandchild = new CostGroup("Grandchild", child);
			root.Add(child);
			root.Add(new CostGroup("Empty", root));
			child.Add(grandchild);
			root.Add(Cost("A", 100));
			child.Add(Cost("B", 250));
			Cost c = Cost("C", 300);
			grandchild.Add(c);

			// Root's 650 is 100 + 250 + 300 from every level, and child's 550 is 250 + 300.
			// GroupCount counts child, Empty and grandchild, not root itself.
			Assert.Equal(650, root.GetTotal().Cents);
			Assert.Equal(550, child.GetTotal().Cents);
			Assert.Equal(3, root.GroupCount);
			Assert.Equal(3, root.CostCount);

			// Zeroing C after the copy lowers root to 100 + 250 + 0 = 350 but leaves the copy at
			// 650, so Copy duplicates nested costs.
			CostGroup copy = root.Copy();
			c.Amount = new MoneyAmount(0);
			Assert.Equal(650, copy.GetTotal().Cents);
			Assert.Equal(350, root.GetTotal().Cents);
		}

		private static Cost Cost(string name, long cents)
		{
			Cost cost = new Cost(name, null);
			cost.Amount = new MoneyAmount(cents);
			return cost;
		}
	}
}
