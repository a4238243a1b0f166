/*
 * Grid view type for Document items. It passes the given storage to its base together with the
 * singular and plural nouns used for documents.
 */
using DORVINIX.Documents;
using System.Windows.Forms;

namespace DORVINIX.UI.Types
{
    public class DocumentDataGridViewType : DataGridViewType<Document>
    {
        public DocumentDataGridViewType(Clipboard storage)
            : base(storage, "document", "documents")
        {
           
        }

        public override void DeleteSelectedItems()
        {
            foreach (DataGridViewRow row in fActiveObject.DataGridView.SelectedRows)
            {

            }
        }
    }
}
