/*
 * Keeps the last cut or copied object in memory and also puts it on the Windows clipboard. Cut
 * data can be pasted only once: the first GetData after Cut clears both stores and raises Emptied.
 * Copied data stays until it is replaced or cleared.
 */
using System;
using System.Windows.Forms;

namespace DORVINIX.UI
{
    public class Clipboard
    {
        public event EventHandler Emptied;

        private object fData;
        private bool fIsEmpty;
        private bool fIsCut;

        public Clipboard()
        {
            fIsEmpty = System.Windows.Forms.Clipboard.GetDataObject() == null || System.Windows.Forms.Clipboard.GetDataObject().GetDataPresent(typeof(object));
            fIsCut = false;
        }

        public bool IsEmpty
        {
            get { return fIsEmpty; }
        }

        /// <summary>
        /// Also resets the cut flag, and raises Emptied only after the system clipboard has been
        /// cleared.
        /// </summary>
        public void Clear()
        {
            fIsEmpty = true;
            fIsCut = false;
            System.Windows.Forms.Clipboard.Clear();
            if (Emptied != null)
                Emptied(this, EventArgs.Empty);
        }

        public void Cut(object data)
        {
            fData = data;
            fIsEmpty = false;
            fIsCut = true;
            System.Windows.Forms.Clipboard.SetDataObject(data);
        }

        public void Copy(object data)
        {
            fData = data;
            fIsEmpty = false;
            fIsCut = false;
            System.Windows.Forms.Clipboard.SetDataObject(data);
        }

        public object GetData()
        {
            if (!fIsEmpty)
            {
                if (fIsCut)
                    Clear();
                return fData;
            }
            else
                return System.Windows.Forms.Clipboard.GetData("");
        }

        /// <summary>
        /// Returns typeof(object) when nothing is held, so callers comparing against a concrete
        /// type find no match.
        /// </summary>
        public Type GetDataType()
        {
            if (fData == null || fIsEmpty)
                return typeof(object);
            return fData.GetType();
        }
    }
}
