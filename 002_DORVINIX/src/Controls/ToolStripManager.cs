using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Puts a set of items on a ToolStrip and takes them off again. This base class has no items,
    /// so it serves as the "no buttons" manager; subclasses add theirs in Initialize and remove
    /// the same ones in Cleanup.
    /// </summary>
    public class ToolStripManager
    {
        /// <summary>
        /// The strip the items go on. It is assigned before Initialize is called.
        /// </summary>
        protected ToolStrip fToolStrip;

        /// <summary>
        /// Creates a manager with no strip yet.
        /// </summary>
        public ToolStripManager()
        {
        }

        /// <summary>
        /// Gets or sets the strip the items go on; it is null until the manager is first shown.
        /// </summary>
        public ToolStrip ToolStrip
        {
            get { return fToolStrip; }
            set { fToolStrip = value; }
        }

        /// <summary>
        /// Adds the manager's items to the strip. The base manager has none.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// Removes the items that Initialize added. The base manager has none.
        /// </summary>
        public virtual void Cleanup()
        {
        }
    }
}
