/*
 * Provides a title bar with a plus/minus button. Each press flips the open flag, swaps the button
 * image through the virtual Open or Close method, then raises OpenCloseToggled. The bar starts
 * open and shows the minus image.
 */
using System;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
	public class OpenCloseTitleBar : TitleBar
	{
		public event EventHandler OpenCloseToggled;

		private Button fPlusMinusButton;

		private bool fIsOpen;

		public OpenCloseTitleBar()
			:base ()
		{
			fPlusMinusButton = new Button();
			fPlusMinusButton.BackColor = System.Drawing.Color.Transparent;
			fPlusMinusButton.FlatStyle = FlatStyle.Flat;
			fPlusMinusButton.Image = Properties.Resources.MinusImage;
			fPlusMinusButton.FlatAppearance.BorderColor = System.Drawing.Color.Transparent;
			fPlusMinusButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			fPlusMinusButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			fPlusMinusButton.Size = new System.Drawing.Size(20, 20);
			AddControl(fPlusMinusButton, HorizontalAlignment.Left);
			// The toggle is wired to MouseDown rather than Click, so it fires as soon as the
			// button is pressed.
			fPlusMinusButton.MouseDown += delegate
			{
				Toggle();
			};

			fIsOpen = true;
		}

		public void Toggle()
		{
			fIsOpen = !fIsOpen;
			if (fIsOpen)
			{
				Open();
			}
			else
			{
				Close();
			}

			// Open or Close has already run, so overrides in subclasses have updated their state
			// before any listener is notified.
			if (OpenCloseToggled != null)
			{
				OpenCloseToggled(this, EventArgs.Empty);
			}
		}

		public virtual void Open()
		{
			fPlusMinusButton.Image = Properties.Resources.MinusImage;
		}

		public virtual void Close()
		{
			fPlusMinusButton.Image = Properties.Resources.PlusImage;
		}
	}
}
