using DORVINIX.People;

namespace DORVINIX.Documents
{
    /// <summary>
    /// The contacts whose data fills a document's bookmarks. Either may be null, and the
    /// bookmarks that need it then stay empty.
    /// </summary>
    public class BookmarkData
    {
        private Contact fSender;
        private Contact fRecipient;

        public Contact Sender
        {
            get { return fSender; }
            set { fSender = value; }
        }

        public Contact Recipient
        {
            get { return fRecipient; }
            set { fRecipient = value; }
        }
    }
}
