/*
 * Shows a tree of costs and cost groups beside a fixed-width details panel that shows the selected
 * item and lets the user edit it. Selecting a tree node stores its Tag in fSelectedObject and
 * switches to one of two idle states. CostManager events switch to one of four edit states.
 * SetState records the state in fState, toggles the labels and boxes for that state, re-lays the
 * panel out and repaints. The Save button reads fState to pick one of four save methods, and a
 * successful save returns to an idle state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.Core;
using DORVINIX.Controls;

namespace DORVINIX.Finance.Controls
{
	public class CostConfigurationControl : UserControl
	{
		public CostConfigurationControl()
		{
			// The tree is created and added before InitializeComponent, so it sits ahead of
			// fRightPanel in Controls; OnResize later places the two side by side.
			fTreeView = new CostTreeView();
			this.Controls.Add( fTreeView );

			fTitleBarManager = new CostTitleBarManager();

			// A Tag that is neither a Cost nor a CostGroup still replaces fSelectedObject but
			// leaves the state and display unchanged; a Tag that is not an IBaseObject makes the
			// cast throw.
			fTreeView.NodeSelected += delegate( object node, EventArgs e)
			{
				TreeNode n = (TreeNode)node;
				object t = n.Tag;
				fSelectedObject = (IBaseObject)t;
				if( t is Cost )
				{
					Program.UIManager.ActiveObject = (Cost)t;
					SetState( CostProfileState.IdleCost );
				}
				else if( t is CostGroup )
				{
					Program.UIManager.ActiveObject = (CostGroup)t;
					SetState( CostProfileState.IdleGroup );
				}
			};

			InitializeComponent();

			// Wired after InitializeComponent because fRightPanel and every box and button used
			// below are only created there.
			fRightPanel.Paint += new PaintEventHandler(RightPanelPaint);

			BackColor = VisualStyles.CurrentStyle.BackColor;
			fRightPanel.BackColor = Color.White;
			Program.CostManager.NewCostStarted += delegate( object cg, EventArgs e )
			{
				SetState( CostProfileState.EditNewCost );
			};
			Program.CostManager.NewCostGroupStarted += delegate( object cg, EventArgs e )
			{
				SetState( CostProfileState.EditNewGroup );
			};
			Program.CostManager.CostEditStarted += delegate( object cost, EventArgs e )
			{
				SetState( CostProfileState.EditExistingCost );
			};
			Program.CostManager.CostGroupEditStarted += delegate( object costGroup, EventArgs e )
			{
				SetState( CostProfileState.EditExistingGroup );
			};
			fCancelButton.Click += delegate( object sender,EventArgs e )
			{
				Program.CostManager.CancelEdit();
				fAmountPanel.Visible = true;
				Edit( false );
				// The Edit menu leaves the hidden boxes for the selected cost or group.
				Program.UIManager.ActiveObject = (DORVINIX.UI.IUIObject)fSelectedObject;
			};
			Program.CostManager.CostGroupEditCancelled += delegate( object cg, EventArgs e )
			{
				fChildrenPanel.Visible = true;
			};
			// Each box becomes the UI manager's active object when it gets focus; the MouseDown
			// handlers give it focus, so a click also passes through Enter.
			fNameBox.Enter += delegate (object sender, EventArgs e )
			{
				Program.UIManager.ActiveObject = fNameBox;
			};
			fNameBox.MouseDown += delegate( object sender,MouseEventArgs e )
			{
				fNameBox.Focus();
			};
			fDescriptionBox.Enter += delegate( object sender,EventArgs e )
			{
				Program.UIManager.ActiveObject = fDescriptionBox;
			};
			fDescriptionBox.MouseDown += delegate( object sender,MouseEventArgs e)
			{
				fDescriptionBox.Focus();
			};
			fAmountBox.Enter += delegate( object sender,EventArgs e )
			{
				Program.UIManager.ActiveObject = fAmountBox;
			};
			fAmountBox.MouseDown += delegate( object sender,MouseEventArgs e )
			{
				fAmountBox.Focus();
			};
			// All three boxes share the single text context menu strip held by ControlManager.
			fNameBox.ContextMenuStrip = Program.ControlManager.TextMenuStrip;
			fAmountBox.ContextMenuStrip = Program.ControlManager.TextMenuStrip;
			fDescriptionBox.ContextMenuStrip = Program.ControlManager.TextMenuStrip;


			fSaveButton.Click += delegate( object sender, EventArgs e )
			{
				// Save sits in fEditButtonPanel, which both idle setters hide, so the two idle
				// cases are treated as unreachable and throw.
				switch( fState )
				{
					case CostProfileState.IdleCost:
						throw new Exception( "Error, should not be possible" );
					case CostProfileState.IdleGroup:
						throw new Exception( "Error, should not be possible" );
					case CostProfileState.EditExistingCost:
						SaveExistingCost();
						break;
					case CostProfileState.EditExistingGroup:
						SaveExistingGroup();
						break;
					case CostProfileState.EditNewCost:
						SaveNewCost();
						break;
					case CostProfileState.EditNewGroup:
						SaveNewGroup();
						break;
				}
			};
		}

		public CostTreeView CostTreeView
		{
			get
			{
				return fTreeView;
			}
		}

		/// <summary>
		/// fDescriptionBox has no border of its own, so one is drawn here one pixel outside it. The
		/// box's bounds are offset by fDescriptionPanel's bounds to get fRightPanel coordinates;
		/// when the box is hidden the same rectangle is drawn in white to erase it.
		/// </summary>
		private void RightPanelPaint( object sender, PaintEventArgs e )
		{
			if( fDescriptionBox.Visible )
			{
				e.Graphics.DrawRectangle( VisualStyles.BorderPen,
					fDescriptionPanel.Bounds.X + fDescriptionBox.Bounds.X - 1,
					fDescriptionPanel.Bounds.Y + fDescriptionBox.Bounds.Y - 1,
					fDescriptionBox.Width + 1,
					fDescriptionBox.Height + 1 );
			}
			else
			{
				e.Graphics.DrawRectangle( Pens.White,
					fDescriptionPanel.Bounds.X + fDescriptionBox.Bounds.X - 1,
					fDescriptionPanel.Bounds.Y + fDescriptionBox.Bounds.Y - 1,
					fDescriptionBox.Width + 1,
					fDescriptionBox.Height + 1 );
			}
		}

		/// <summary>
		/// Exposes the CostTitleBarManager through its DORVINIX.Controls.ToolStripManager type.
		/// </summary>
		public DORVINIX.Controls.ToolStripManager ToolStripManager
		{
			get
			{
				return fTitleBarManager;
			}
		}

		/// <summary>
		/// fState must be set before the setter runs, because the Save handler reads it. OnResize
		/// runs afterwards because the panel positions depend on which panels the setter left
		/// visible. Refresh then repaints the control and its children at once, so the borders
		/// match the new layout.
		/// </summary>
		private void SetState( CostProfileState s )
		{
			fState = s;
			switch( s )
			{
				case CostProfileState.IdleCost:
					SetIdleCost();
					break;
				case CostProfileState.IdleGroup:
					SetIdleGroup();
					break;
				case CostProfileState.EditExistingCost:
					SetEditExistingCost();
					break;
				case CostProfileState.EditExistingGroup:
					SetEditExistingGroup();
					break;
				case CostProfileState.EditNewCost:
					SetEditNewCost();
					break;
				case CostProfileState.EditNewGroup:
					SetEditNewGroup();
					break;
			}
			OnResize( EventArgs.Empty );
			Invalidate();
			Refresh();

		}

		/// <summary>
		/// Each noun is plural unless its count is exactly 1, for example (1, 3) gives "1 Group, 3
		/// Costs" and (0, 1) gives "0 Groups, 1 Cost".
		/// </summary>
		private string ChildrenString( int groups, int costs )
		{
			string s = groups.ToString();
			s += " Group";
			if( groups != 1 )
				s += "s";
			s += ", ";
			s += costs.ToString();
			s += " Cost";
			if( costs != 1 )
				s += "s";
			return s;
		}

		/// <summary>
		/// Write-only, it passes the group straight to the tree view.
		/// </summary>
		public CostGroup RootCostGroup
		{
			set
			{
				fTreeView.RootCostGroup = value;
			}
		}

		/// <summary>
		/// Besides a selected Cost, this also runs after SaveNewCost, when fSelectedObject is still
		/// the parent group; the CostGroup branch then shows that group's GetTotal instead of a
		/// single amount.
		/// </summary>
		private void SetIdleCost()
		{
			fCreationTimeTitle.Text = "Date Created:";
			fDateCreatedLabel.Text = fSelectedObject.DateCreated.ToLongDateString();
			fNameTitle.Text = "Name:";
			fNameBox.Visible = false;
			fNameLabel.Visible = true;
			fNameLabel.Text = fSelectedObject.Name;
			fDollarSignLabel.Visible = false;
			fAmountPanel.Visible = true;
			fAmountTitle.Text = "Amount:";
			fAmountBox.Visible = false;
			fAmountLabel.Visible = true;
			if( fSelectedObject is Cost )
			{
				fAmountLabel.Text = ( (Cost)fSelectedObject ).Amount.ToString( true, true );
			}
			else
			{
				fAmountLabel.Text = ( (CostGroup)fSelectedObject ).GetTotal().ToString( true, true );
			}
			fDescriptionTitle.Text = "Description:";
			fDescriptionLabel.Visible = true;
			fDescriptionBox.Visible = false;
			fDescriptionLabel.Text = fSelectedObject.Description;
			fChildrenPanel.Visible = false;
			fEditButtonPanel.Visible = false;
			// A saved edit gives the Edit menu back to the selected cost or group, too.
			Program.UIManager.ActiveObject = (DORVINIX.UI.IUIObject)fSelectedObject;
		}

		/// <summary>
		/// Shows the group's summed total as read-only text and its direct child counts through
		/// ChildrenString.
		/// </summary>
		private void SetIdleGroup()
		{
			fCreationTimeTitle.Text = "Date Created:";
			fDateCreatedLabel.Text = fSelectedObject.DateCreated.ToLongDateString();
			fNameTitle.Text = "Name:";
			fNameBox.Visible = false;
			fNameLabel.Visible = true;
			fNameLabel.Text = fSelectedObject.Name;
			fDollarSignLabel.Visible = false;
			fAmountPanel.Visible = true;
			fAmountTitle.Text = "Amount:";
			fAmountBox.Visible = false;
			fAmountLabel.Visible = true;
			fAmountLabel.Text = ( (CostGroup)fSelectedObject ).GetTotal().ToString( true, true );
			fDescriptionTitle.Text = "Description:";
			fDescriptionLabel.Visible = true;
			fDescriptionBox.Visible = false;
			fDescriptionLabel.Text = fSelectedObject.Description;
			fChildrenPanel.Visible = true;
			fChildrenLabel.Text = ChildrenString( ((CostGroup)fSelectedObject).GroupCount, ((CostGroup)fSelectedObject).CostCount );
			fEditButtonPanel.Visible = false;
			Program.UIManager.ActiveObject = (DORVINIX.UI.IUIObject)fSelectedObject;
		}

		/// <summary>
		/// Copies the cost's current values into the editable boxes; the amount box gets
		/// Amount.ToString(false, false), while the idle label uses (true, true).
		/// </summary>
		private void SetEditExistingCost()
		{
			fCreationTimeTitle.Text = "Date Created:";
			fDateCreatedLabel.Text = fSelectedObject.DateCreated.ToLongDateString();
			fNameTitle.Text = "Name:";
			fNameBox.Visible = true;
			fNameLabel.Visible = false;
			fNameBox.Text = ((Cost)fSelectedObject).Name;
			fDollarSignLabel.Visible = true;
			fAmountPanel.Visible = true;
			fAmountTitle.Text = "Amount:";
			fAmountBox.Visible = true;
			fAmountLabel.Visible = false;
			fAmountBox.Text = ((Cost)fSelectedObject).Amount.ToString( false, false );
			fDescriptionTitle.Text = "Description:";
			fDescriptionLabel.Visible = false;
			fDescriptionBox.Visible = true;
			fDescriptionBox.Text = fSelectedObject.Description;
			fChildrenPanel.Visible = false;
			fEditButtonPanel.Visible = true;
		}

		/// <summary>
		/// A group's amount is not edited here, so the whole amount panel is hidden and OnResize
		/// moves the description panel up into its place.
		/// </summary>
		private void SetEditExistingGroup()
		{
			fCreationTimeTitle.Text = "Date Created:";
			fDateCreatedLabel.Text = fSelectedObject.DateCreated.ToLongDateString();
			fNameTitle.Text = "Name:";
			fNameBox.Visible = true;
			fNameLabel.Visible = false;
			fNameBox.Text = fSelectedObject.Name;
			fDollarSignLabel.Visible = false;
			fAmountPanel.Visible = false;
			fAmountTitle.Text = "Amount:";
			fAmountBox.Visible = false;
			fAmountLabel.Visible = true;
			fDescriptionTitle.Text = "Description:";
			fDescriptionLabel.Visible = false;
			fDescriptionBox.Visible = true;
			fDescriptionBox.Text = fSelectedObject.Description;
			fChildrenPanel.Visible = false;
			fEditButtonPanel.Visible = true;
		}

		/// <summary>
		/// fSelectedObject stays the group that will own the new cost; SaveNewCost reads it as the
		/// parent.
		/// </summary>
		private void SetEditNewCost()
		{
			fCreationTimeTitle.Text = "Date Created:";
			fDateCreatedLabel.Text = fSelectedObject.DateCreated.ToLongDateString();
			fNameTitle.Text = "Name:";
			fNameBox.Visible = true;
			fNameLabel.Visible = false;
			fNameBox.Text = string.Empty;
			fDollarSignLabel.Visible = false;
			fAmountPanel.Visible = true;
			fAmountTitle.Text = "Amount:";
			fAmountBox.Visible = true;
			fAmountLabel.Visible = false;
			fAmountBox.Text = string.Empty;
			fDescriptionTitle.Text = "Description:";
			fDescriptionLabel.Visible = false;
			fDescriptionBox.Visible = true;
			fDescriptionBox.Text = string.Empty;
			fChildrenPanel.Visible = false;
			fEditButtonPanel.Visible = true;
		}

		private void SetEditNewGroup()
		{
			fCreationTimeTitle.Text = "Date Created:";
			fDateCreatedLabel.Text = fSelectedObject.DateCreated.ToLongDateString();
			fNameTitle.Text = "Name:";
			fNameBox.Visible = true;
			fNameLabel.Visible = false;
			fNameBox.Text = string.Empty;
			fDollarSignLabel.Visible = false;
			fAmountPanel.Visible = false;
			fAmountTitle.Text = "Amount:";
			fAmountBox.Visible = false;
			fAmountLabel.Visible = true;
			fAmountBox.Text = string.Empty;
			fDescriptionTitle.Text = "Description:";
			fDescriptionLabel.Visible = false;
			fDescriptionBox.Visible = true;
			fDescriptionBox.Text = string.Empty;
			fChildrenPanel.Visible = false;
			fEditButtonPanel.Visible = true;
		}

		/// <summary>
		/// Stops at the first invalid field, gives that box focus, and leaves the cost as it was.
		/// </summary>
		private void SaveExistingCost()
		{
			Cost c = (Cost)fSelectedObject;
			if( fNameBox.Text.Length == 0 )
			{
				fNameBox.Focus();
				MessageBox.Show( "Invalid cost name, cannot have length of zero.",
					"Invalid Cost Name",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			try
			{
				// The amount is parsed and assigned before the name and description, so a badly
				// formatted amount leaves all three unchanged.
				c.Amount = MoneyAmount.Parse( fAmountBox.Text );
			}
			catch( FormatException )
			{
				fAmountBox.Focus();
				MessageBox.Show( "Invalid cost amount, the string '" +
					fAmountBox.Text +
					"' is not properly formatted to represent a money amount.",
					"Invalid Cost Amount",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			// The selected tree node must be a CostTreeCostNode for the cast that follows;
			// UpdateToRoot is called on it before the display returns to idle.
			c.Name = fNameBox.Text;
			c.Description = fDescriptionBox.Text;
			((CostTreeCostNode)fTreeView.SelectedNode).UpdateToRoot();
			SetState( CostProfileState.IdleCost );
		}

		private void SaveExistingGroup()
		{
			CostGroup cg = (CostGroup)fSelectedObject;
			if( fNameBox.Text.Length == 0 )
			{
				fNameBox.Focus();
				MessageBox.Show( "Invalid group name, cannot have length of zero.",
					"Invalid Group Name",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			cg.Name = fNameBox.Text;
			cg.Description = fDescriptionBox.Text;
			((CostTreeGroupNode)fTreeView.SelectedNode).UpdateToRoot();
			// The selected node must be a CostTreeGroupNode for the cast just above, or it throws.
			SetState( CostProfileState.IdleGroup );
		}

		/// <summary>
		/// Empty names are rejected before any Cost is built. A Cost that fails amount parsing is
		/// dropped without being passed to the parent's Add.
		/// </summary>
		private void SaveNewCost()
		{
			if( fNameBox.Text.Length == 0 )
			{
				fNameBox.Focus();
				MessageBox.Show( "Invalid cost name, cannot have length of zero.",
					"Invalid Cost Name",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			Cost c = new Cost( fNameBox.Text, (CostGroup)fSelectedObject );
			c.Description = fDescriptionBox.Text;
			c.DateCreated = DateTime.Now;
			try
			{
				c.Amount = MoneyAmount.Parse( fAmountBox.Text );
			}
			catch( FormatException )
			{
				fAmountBox.Focus();
				MessageBox.Show( "Invalid cost amount, the string '" +
					fAmountBox.Text +
					"' is not properly formatted to represent a money amount.",
					"Invalid Cost Amount",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			((CostGroup)fSelectedObject).Add( c );
			// fSelectedObject is still the parent group, so the idle view shows that group and not
			// the new cost.
			SetState( CostProfileState.IdleCost );
		}

		private void SaveNewGroup()
		{
			if( fNameBox.Text.Length == 0 )
			{
				fNameBox.Focus();
				MessageBox.Show( "Invalid group name, cannot have length of zero.",
					"Invalid Group Name",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			// The parent passed to the constructor is the same group that Add receives just below.
			CostGroup cg = new CostGroup( fNameBox.Text, (CostGroup)fSelectedObject );
			cg.Description = fDescriptionBox.Text;
			cg.DateCreated = DateTime.Now;
			( (CostGroup)fSelectedObject ).Add( cg );
			// SetIdleGroup reads GroupCount and CostCount after Add, so the children line is built
			// from the group after the new one is added.
			SetState( CostProfileState.IdleGroup );
		}

		/// <summary>
		/// Lays out the tree and a 248-pixel right panel. With Width 600 and fBorderSize 3, the
		/// tree is 600 - 248 - 9 - 2 = 341 wide at x 3, and the right panel starts at 3 + 341 + 3 +
		/// 1 = 348, leaving 4 pixels at the right edge.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );
			fTreeView.SetBounds( fBorderSize, fBorderSize,
				Width - 248 - 3 * fBorderSize - 2,
				Height - 2 * fBorderSize );
			fRightPanel.SetBounds( fTreeView.Bounds.X + fTreeView.Width + fBorderSize + 1,
				fBorderSize + 1,
				248,
				Height - 2 * fBorderSize - 2 );
			// The extra "W" makes an empty description still measure one line high, measured at
			// the label's width so long text wraps.
			using( Graphics g = CreateGraphics() )
				fDescriptionLabel.Height = (int)g.MeasureString( fDescriptionLabel.Text + "W",
					fDescriptionLabel.Font,
					fDescriptionLabel.Width ).Height;
			// The 35 pixels above the label's or box's height leave room for the title, for
			// example 140 + 35 = 175 for the description box.
			if( fDescriptionLabel.Visible )
			{
				fDescriptionPanel.Height = fDescriptionLabel.Height + 35;
			}
			else
			{
				fDescriptionPanel.Height = fDescriptionBox.Height + 35;
			}
			// With the designer values 69 + 13 + 45 - 13 = 114, the first stacked panel starts
			// just below the name row. Visible panels are stacked from there in a fixed order, and
			// hidden ones take no space.
			int yPos = fNameTitle.Bounds.Y + fNameTitle.Height + 45 - 13;
			if( fAmountPanel.Visible )
			{
				fAmountPanel.SetBounds( 0, yPos, fAmountPanel.Width, fAmountPanel.Height );
				yPos += fAmountPanel.Height;
			}
			if( fDescriptionPanel.Visible )
			{
				fDescriptionPanel.SetBounds( 0, yPos, fDescriptionPanel.Width, fDescriptionPanel.Height );
				yPos += fDescriptionPanel.Height;
			}
			if( fChildrenPanel.Visible )
			{
				fChildrenPanel.SetBounds( 0, yPos, fChildrenPanel.Width, fChildrenPanel.Height );
				yPos += fChildrenPanel.Height;
			}
			if( fEditButtonPanel.Visible )
			{
				fEditButtonPanel.SetBounds( 0, yPos, Width, fEditButtonPanel.Height );
			}
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			// Draws a one-pixel border just outside fRightPanel on this control's own surface.
			e.Graphics.DrawRectangle( VisualStyles.BorderPen, fRightPanel.Bounds.X - 1, fRightPanel.Bounds.Y - 1, fRightPanel.Width + 1, fRightPanel.Height + 1 );
		}

		/// <summary>
		/// Sets the field only; the state and the labels are not refreshed until the next SetState.
		/// </summary>
		public IBaseObject SelectedObject
		{
			set
			{
				fSelectedObject = value;
			}
		}

		/// <summary>
		/// Hides the amount panel and both buttons; fState and the boxes are left as they are.
		/// </summary>
		public void CancelNewItem()
		{
			fAmountPanel.Visible = false;
			fSaveButton.Visible = false;
			fCancelButton.Visible = false;
		}

		/// <summary>
		/// Only checks that the name is not empty, using itemType in the message: "cost" gives
		/// "Invalid cost name, cannot have length zero." It writes nothing to any cost or group and
		/// does not change fState.
		/// </summary>
		public void SaveItem( string itemType )
		{
			if( fNameBox.Text.Length == 0 )
			{
				fNameBox.Focus();
				MessageBox.Show( "Invalid " + itemType + " name, cannot have length zero.",
					"Invalid " + itemType + " Name",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error );
				return;
			}
			fNameBox.Visible = false;
			fDescriptionBox.Visible = false;
			fSaveButton.Visible = true;
			fCancelButton.Visible = true;
			fEditButtonPanel.Visible = false;
		}

		/// <summary>
		/// Shows today's date and empty name, description and amount boxes; the amount panel itself
		/// is left to the caller.
		/// </summary>
		private void PrepareForNewItem()
		{
			fDateCreatedLabel.Text = DateTime.Today.ToLongDateString();
			fNameBox.Visible = true;
			fNameBox.Text = string.Empty;
			fNameLabel.Visible = false;
			fDescriptionBox.Visible = true;
			fDescriptionLabel.Visible = false;
			fDescriptionBox.Text = string.Empty;
			fAmountBox.Text = string.Empty;
			fDollarSignLabel.Visible = true;
			fAmountBox.Visible = true;
			fAmountLabel.Visible = false;
			fEditButtonPanel.Visible = true;
			fChildrenPanel.Visible = false;
		}

		/// <summary>
		/// The (object, EventArgs) signature lets this method be attached directly as an event
		/// handler.
		/// </summary>
		public void BeginNewCost( object sender, EventArgs e )
		{
			PrepareForNewItem();
			fAmountPanel.Visible = true;
			fNameTitle.Visible = false;
			fNameBox.Focus();
			OnResize( EventArgs.Empty );
			Invalidate();
		}

		public void BeginNewGroup( object sender, EventArgs e )
		{
			PrepareForNewItem();
			fAmountPanel.Visible = false;
			fNameBox.Focus();
			OnResize( EventArgs.Empty );
			Invalidate();
		}

		/// <summary>
		/// Switches each label and box pair between display and editing, with the dollar sign
		/// following the amount box. The amount and children panels are left to the caller. Focus
		/// is given only after relayout and only when editing starts.
		/// </summary>
		private void Edit( bool start )
		{
			fDescriptionLabel.Visible = !start;
			fDescriptionBox.Visible = start;
			fNameLabel.Visible = !start;
			fNameBox.Visible = start;
			fEditButtonPanel.Visible = start;
			fAmountBox.Visible = start;
			fAmountLabel.Visible = !start;
			fDollarSignLabel.Visible = fAmountBox.Visible;
			OnResize( EventArgs.Empty );
			Invalidate();
			if( start )
			{
				fNameBox.Focus();
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the right panel at designer positions. OnResize later moves the stacked panels.
		/// The amount panel, edit buttons, dollar sign and all three boxes start hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.fRightPanel = new System.Windows.Forms.Panel();
			this.fEditButtonPanel = new System.Windows.Forms.Panel();
			this.fSaveButton = new System.Windows.Forms.Button();
			this.fCancelButton = new System.Windows.Forms.Button();
			this.fChildrenPanel = new System.Windows.Forms.Panel();
			this.fChildrenTitle = new System.Windows.Forms.Label();
			this.fChildrenLabel = new System.Windows.Forms.Label();
			this.fDescriptionPanel = new System.Windows.Forms.Panel();
			this.fDescriptionTitle = new System.Windows.Forms.Label();
			this.fDescriptionBox = new DORVINIX.Controls.UIRichTextBox();
			this.fDescriptionLabel = new System.Windows.Forms.Label();
			this.fNameLabel = new System.Windows.Forms.Label();
			this.fAmountPanel = new System.Windows.Forms.Panel();
			this.fAmountLabel = new System.Windows.Forms.Label();
			this.fAmountTitle = new System.Windows.Forms.Label();
			this.fDollarSignLabel = new System.Windows.Forms.Label();
			this.fAmountBox = new DORVINIX.Controls.UITextBox();
			this.fNameTitle = new System.Windows.Forms.Label();
			this.fDateCreatedLabel = new System.Windows.Forms.Label();
			this.fCreationTimeTitle = new System.Windows.Forms.Label();
			this.fNameBox = new DORVINIX.Controls.UITextBox();
			this.fRightPanel.SuspendLayout();
			this.fEditButtonPanel.SuspendLayout();
			this.fChildrenPanel.SuspendLayout();
			this.fDescriptionPanel.SuspendLayout();
			this.fAmountPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// fRightPanel
			// 
			this.fRightPanel.Controls.Add( this.fEditButtonPanel );
			this.fRightPanel.Controls.Add( this.fChildrenPanel );
			this.fRightPanel.Controls.Add( this.fDescriptionPanel );
			this.fRightPanel.Controls.Add( this.fNameLabel );
			this.fRightPanel.Controls.Add( this.fAmountPanel );
			this.fRightPanel.Controls.Add( this.fNameTitle );
			this.fRightPanel.Controls.Add( this.fDateCreatedLabel );
			this.fRightPanel.Controls.Add( this.fCreationTimeTitle );
			this.fRightPanel.Controls.Add( this.fNameBox );
			this.fRightPanel.Location = new System.Drawing.Point( 0, 0 );
			this.fRightPanel.Name = "fRightPanel";
			this.fRightPanel.Size = new System.Drawing.Size( 250, 537 );
			this.fRightPanel.TabIndex = 31;
			// 
			// fEditButtonPanel
			// 
			this.fEditButtonPanel.BackColor = System.Drawing.Color.Transparent;
			this.fEditButtonPanel.Controls.Add( this.fSaveButton );
			this.fEditButtonPanel.Controls.Add( this.fCancelButton );
			this.fEditButtonPanel.Location = new System.Drawing.Point( 0, 435 );
			this.fEditButtonPanel.Name = "fEditButtonPanel";
			this.fEditButtonPanel.Size = new System.Drawing.Size( 250, 48 );
			this.fEditButtonPanel.TabIndex = 39;
			this.fEditButtonPanel.Visible = false;
			// 
			// fSaveButton
			// 
			this.fSaveButton.Location = new System.Drawing.Point( 144, 20 );
			this.fSaveButton.Name = "fSaveButton";
			this.fSaveButton.Size = new System.Drawing.Size( 70, 23 );
			this.fSaveButton.TabIndex = 0;
			this.fSaveButton.Text = "Save";
			// 
			// fCancelButton
			// 
			this.fCancelButton.Location = new System.Drawing.Point( 37, 20 );
			this.fCancelButton.Name = "fCancelButton";
			this.fCancelButton.Size = new System.Drawing.Size( 70, 23 );
			this.fCancelButton.TabIndex = 1;
			this.fCancelButton.Text = "Cancel";
			// 
			// fChildrenPanel
			// 
			this.fChildrenPanel.BackColor = System.Drawing.Color.Transparent;
			this.fChildrenPanel.Controls.Add( this.fChildrenTitle );
			this.fChildrenPanel.Controls.Add( this.fChildrenLabel );
			this.fChildrenPanel.Location = new System.Drawing.Point( 0, 383 );
			this.fChildrenPanel.Name = "fChildrenPanel";
			this.fChildrenPanel.Size = new System.Drawing.Size( 250, 45 );
			this.fChildrenPanel.TabIndex = 38;
			// 
			// fChildrenTitle
			// 
			this.fChildrenTitle.AutoSize = true;
			this.fChildrenTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.fChildrenTitle.Location = new System.Drawing.Point( 15, 3 );
			this.fChildrenTitle.Name = "fChildrenTitle";
			this.fChildrenTitle.Size = new System.Drawing.Size( 53, 13 );
			this.fChildrenTitle.TabIndex = 26;
			this.fChildrenTitle.Text = "Children:";
			// 
			// fChildrenLabel
			// 
			this.fChildrenLabel.AutoSize = true;
			this.fChildrenLabel.Location = new System.Drawing.Point( 30, 21 );
			this.fChildrenLabel.Name = "fChildrenLabel";
			this.fChildrenLabel.Size = new System.Drawing.Size( 31, 13 );
			this.fChildrenLabel.TabIndex = 27;
			this.fChildrenLabel.Text = "label1";
			// 
			// fDescriptionPanel
			// 
			this.fDescriptionPanel.BackColor = System.Drawing.Color.Transparent;
			this.fDescriptionPanel.Controls.Add( this.fDescriptionTitle );
			this.fDescriptionPanel.Controls.Add( this.fDescriptionBox );
			this.fDescriptionPanel.Controls.Add( this.fDescriptionLabel );
			this.fDescriptionPanel.Location = new System.Drawing.Point( 0, 164 );
			this.fDescriptionPanel.Name = "fDescriptionPanel";
			this.fDescriptionPanel.Size = new System.Drawing.Size( 250, 171 );
			this.fDescriptionPanel.TabIndex = 37;
			// 
			// fDescriptionTitle
			// 
			this.fDescriptionTitle.AutoSize = true;
			this.fDescriptionTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.fDescriptionTitle.Location = new System.Drawing.Point( 15, 3 );
			this.fDescriptionTitle.Name = "fDescriptionTitle";
			this.fDescriptionTitle.Size = new System.Drawing.Size( 71, 13 );
			this.fDescriptionTitle.TabIndex = 4;
			this.fDescriptionTitle.Text = "Description:";
			// 
			// fDescriptionBox
			// 
			this.fDescriptionBox.BackColor = System.Drawing.SystemColors.Window;
			this.fDescriptionBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.fDescriptionBox.Location = new System.Drawing.Point( 26, 20 );
			this.fDescriptionBox.Name = "fDescriptionBox";
			this.fDescriptionBox.Size = new System.Drawing.Size( 210, 140 );
			this.fDescriptionBox.TabIndex = 9;
			this.fDescriptionBox.Text = "";
			this.fDescriptionBox.Visible = false;
			// 
			// fDescriptionLabel
			// 
			this.fDescriptionLabel.Location = new System.Drawing.Point( 30, 18 );
			this.fDescriptionLabel.Name = "fDescriptionLabel";
			this.fDescriptionLabel.Size = new System.Drawing.Size( 205, 142 );
			this.fDescriptionLabel.TabIndex = 25;
			this.fDescriptionLabel.Text = "label5";
			// 
			// fNameLabel
			// 
			this.fNameLabel.AutoSize = true;
			this.fNameLabel.Location = new System.Drawing.Point( 30, 88 );
			this.fNameLabel.Name = "fNameLabel";
			this.fNameLabel.Size = new System.Drawing.Size( 31, 13 );
			this.fNameLabel.TabIndex = 36;
			this.fNameLabel.Text = "label5";
			// 
			// fAmountPanel
			// 
			this.fAmountPanel.BackColor = System.Drawing.Color.Transparent;
			this.fAmountPanel.Controls.Add( this.fAmountLabel );
			this.fAmountPanel.Controls.Add( this.fAmountTitle );
			this.fAmountPanel.Controls.Add( this.fDollarSignLabel );
			this.fAmountPanel.Controls.Add( this.fAmountBox );
			this.fAmountPanel.Location = new System.Drawing.Point( 0, 114 );
			this.fAmountPanel.Name = "fAmountPanel";
			this.fAmountPanel.Size = new System.Drawing.Size( 250, 48 );
			this.fAmountPanel.TabIndex = 35;
			this.fAmountPanel.Visible = false;
			// 
			// fAmountLabel
			// 
			this.fAmountLabel.AutoSize = true;
			this.fAmountLabel.Location = new System.Drawing.Point( 30, 22 );
			this.fAmountLabel.Name = "fAmountLabel";
			this.fAmountLabel.Size = new System.Drawing.Size( 31, 13 );
			this.fAmountLabel.TabIndex = 30;
			this.fAmountLabel.Text = "label2";
			// 
			// fAmountTitle
			// 
			this.fAmountTitle.AutoSize = true;
			this.fAmountTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.fAmountTitle.Location = new System.Drawing.Point( 15, 3 );
			this.fAmountTitle.Name = "fAmountTitle";
			this.fAmountTitle.Size = new System.Drawing.Size( 49, 13 );
			this.fAmountTitle.TabIndex = 20;
			this.fAmountTitle.Text = "Amount:";
			// 
			// fDollarSignLabel
			// 
			this.fDollarSignLabel.AutoSize = true;
			this.fDollarSignLabel.Location = new System.Drawing.Point( 11, 22 );
			this.fDollarSignLabel.Name = "fDollarSignLabel";
			this.fDollarSignLabel.Size = new System.Drawing.Size( 9, 13 );
			this.fDollarSignLabel.TabIndex = 21;
			this.fDollarSignLabel.Text = "$";
			this.fDollarSignLabel.Visible = false;
			// 
			// fAmountBox
			// 
			this.fAmountBox.Location = new System.Drawing.Point( 26, 19 );
			this.fAmountBox.Name = "fAmountBox";
			this.fAmountBox.Size = new System.Drawing.Size( 210, 20 );
			this.fAmountBox.TabIndex = 19;
			this.fAmountBox.Visible = false;
			// 
			// fNameTitle
			// 
			this.fNameTitle.AutoSize = true;
			this.fNameTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.fNameTitle.Location = new System.Drawing.Point( 15, 69 );
			this.fNameTitle.Name = "fNameTitle";
			this.fNameTitle.Size = new System.Drawing.Size( 77, 13 );
			this.fNameTitle.TabIndex = 34;
			this.fNameTitle.Text = "Group Name:";
			// 
			// fDateCreatedLabel
			// 
			this.fDateCreatedLabel.AutoSize = true;
			this.fDateCreatedLabel.Location = new System.Drawing.Point( 30, 39 );
			this.fDateCreatedLabel.Name = "fDateCreatedLabel";
			this.fDateCreatedLabel.Size = new System.Drawing.Size( 31, 13 );
			this.fDateCreatedLabel.TabIndex = 33;
			this.fDateCreatedLabel.Text = "label1";
			// 
			// fCreationTimeTitle
			// 
			this.fCreationTimeTitle.AutoSize = true;
			this.fCreationTimeTitle.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)) );
			this.fCreationTimeTitle.Location = new System.Drawing.Point( 15, 21 );
			this.fCreationTimeTitle.Name = "fCreationTimeTitle";
			this.fCreationTimeTitle.Size = new System.Drawing.Size( 82, 13 );
			this.fCreationTimeTitle.TabIndex = 32;
			this.fCreationTimeTitle.Text = "Date Created:";
			// 
			// fNameBox
			// 
			this.fNameBox.Location = new System.Drawing.Point( 26, 85 );
			this.fNameBox.Name = "fNameBox";
			this.fNameBox.Size = new System.Drawing.Size( 210, 20 );
			this.fNameBox.TabIndex = 31;
			this.fNameBox.Visible = false;
			// 
			// CostConfigurationControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add( this.fRightPanel );
			this.Name = "CostConfigurationControl";
			this.Size = new System.Drawing.Size( 250, 537 );
			this.fRightPanel.ResumeLayout( false );
			this.fRightPanel.PerformLayout();
			this.fEditButtonPanel.ResumeLayout( false );
			this.fChildrenPanel.ResumeLayout( false );
			this.fChildrenPanel.PerformLayout();
			this.fDescriptionPanel.ResumeLayout( false );
			this.fDescriptionPanel.PerformLayout();
			this.fAmountPanel.ResumeLayout( false );
			this.fAmountPanel.PerformLayout();
			this.ResumeLayout( false );
		}

		private CostTreeView fTreeView;
		private CostTitleBarManager fTitleBarManager;
		/// <summary>
		/// Holds the current one of the six states; the Save handler reads it to pick a save
		/// method.
		/// </summary>
		private CostProfileState fState;
		/// <summary>
		/// The selected node's Tag; in the two new-item states it is the parent group for the item
		/// being created.
		/// </summary>
		private IBaseObject fSelectedObject;
		/// <summary>
		/// Gap in pixels that OnResize leaves around the tree and the right panel.
		/// </summary>
		private int fBorderSize = 3;
		private IContainer components = null;
		private Panel fRightPanel;
		private Panel fEditButtonPanel;
		private Button fSaveButton;
		private Button fCancelButton;
		private Panel fChildrenPanel;
		private Label fChildrenTitle;
		private Label fChildrenLabel;
		private Panel fDescriptionPanel;
		private Label fDescriptionTitle;
		private UIRichTextBox fDescriptionBox;
		private Label fDescriptionLabel;
		private Label fNameLabel;
		private Panel fAmountPanel;
		private Label fAmountLabel;
		private Label fAmountTitle;
		private Label fDollarSignLabel;
		private UITextBox fAmountBox;
		private Label fNameTitle;
		private Label fDateCreatedLabel;
		private Label fCreationTimeTitle;
		private UITextBox fNameBox;
	}
}
