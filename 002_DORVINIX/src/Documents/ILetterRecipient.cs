/*
 * Supplies recipient text for one contact bookmark insertion type.
 */
namespace DORVINIX.Documents
{
    public interface ILetterRecipient
    {
        string GetData(ContactBookmarkInsertionType type);
    }
}
