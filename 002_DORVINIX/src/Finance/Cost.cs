/*
 * Models a named money amount with a description and creation date, optionally inside a CostGroup.
 * Parse builds a cost from a script section, and GetScriptRepresentation writes one back using the
 * same item keys, so a saved cost can be reloaded. Setting Amount or Name raises the matching
 * change event for listeners. Copy makes a duplicate with no parent, and GetUIType supplies a
 * CostUIType bound to the given clipboard.
 */
using System;
using DORVINIX.Core;
using Galvevex.Scripting;
using Galvevex.Scripting.Writing;
using DORVINIX.UI;
using DORVINIX.UI.Types;
using System.ComponentModel;

namespace DORVINIX.Finance
{
	/// <summary>
	/// Represents a cost of an item.
	/// </summary>
	public class Cost : IBaseObject, IScriptItem, IUIObject
	{
		public static Cost Parse(ScriptSection section, params CostGroup[] parent)
		{
			// Only the first parent argument is used, and with none the cost has no parent. The
			// section identifier becomes the name.
			Cost c = new Cost(section.Identifier, null);
			if (parent.Length > 0)
				c = new Cost(section.Identifier, parent[0]);
			foreach (ScriptItem si in section.Items)
			{
				// Unrecognised identifiers are skipped, and missing items keep the constructor
				// defaults: zero amount, empty description and today's date.
				switch (si.Identifier)
				{
					case "DateCreated":
						// DateTime.Parse reads the text in the current culture, the same culture
						// DateCreated.ToString uses when saving; it throws if the text is not a
						// date.
						c.DateCreated = DateTime.Parse(si.Data);
						break;
					case "Description":
						c.Description = si.Data;
						break;
					case "Amount":
						c.Amount = MoneyAmount.Parse(si.Data);
						break;
				}
			}
			return c;
		}

		public event EventHandler AmountChanged;
		public event EventHandler NameChanged;
		public event EventHandler TypeChanged;

		private CostGroup fParent;
		private DateTime fDateCreated;
		private MoneyAmount fAmount;
		private string fName;
		private string fDescription;

		/// <summary>
		/// Initializes a new object of type Cost.
		/// </summary>
		/// <param name="name">The name for the Cost.</param>
		/// <param name="parent">The parent CostGroup of the Cost.</param>
		public Cost(string name, CostGroup parent)
		{
			this.fName = name;
			this.fParent = parent;
			fAmount = new MoneyAmount(0);
			fDescription = string.Empty;
			fDateCreated = DateTime.Today;
		}

		[Description("The parent CostGroup for the Cost."), ReadOnly(true), Category("Organization"), Browsable(false)]
		public CostGroup Parent
		{
			get { return fParent; }
			internal set { fParent = value; }
		}
		[Description("The date that the Cost was created in DORVINIX."), ReadOnly(true), Category("General")]
		public DateTime DateCreated
		{
			get { return fDateCreated; }
			set { fDateCreated = value; }
		}
		[Description("The amount of the Cost."), Category("General")]
		public MoneyAmount Amount
		{
			get { return fAmount; }
			// The event fires on every assignment, even when the value is unchanged; Description
			// and DateCreated raise no event.
			set { fAmount = value; OnAmountChanged(); }
		}
		[Category("General"), Description("The name of the Cost.")]
		public string Name
		{
			get { return fName; }
			set { fName = value; OnNameChanged(); }
		}
		[Category("General"), Description("A description of the Cost.")]
		public string Description
		{
			get { return fDescription; }
			set { fDescription = value; }
		}

		/// <summary>
		/// Delegates to the base object hash, so hashing follows reference identity.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override string ToString()
		{
			return fName;
		}

		private void OnAmountChanged()
		{
			if (AmountChanged != null)
				AmountChanged(this, EventArgs.Empty);
		}
		private void OnNameChanged()
		{
			if (NameChanged != null)
				NameChanged(this, EventArgs.Empty);
		}
		private void OnTypeChanged()
		{
			if (TypeChanged != null)
				TypeChanged(this, EventArgs.Empty);
		}

		public FileScriptSection GetScriptRepresentation()
		{
			FileScriptSection fss = new FileScriptSection(Name);
			fss.Items.Add(new FileScriptItem("DateCreated", DateCreated.ToString()));
			fss.Items.Add(new FileScriptItem("Amount", Amount.ToString()));
			// An empty description is not written; Parse then keeps the default empty string, so
			// the round trip still holds.
			if (fDescription.Length > 0)
				fss.Items.Add(new FileScriptItem("Description", Description));
			return fss;
		}

		internal Cost Copy()
		{
			// The copy has no parent, and its creation date is the current time rather than the
			// source's.
			return new Cost(Name, null) { Description = Description, Amount = Amount, DateCreated = DateTime.Now };
		}

		public UITypeBase GetUIType(Clipboard storage)
		{
			return new CostUIType(storage);
		}
	}
}
