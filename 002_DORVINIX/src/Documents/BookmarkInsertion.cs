/*
 * Values that can be inserted at document bookmarks: sender fields are 0 to 5, recipient fields 6
 * to 10, and today's date is 11. Only the sender has a company entry.
 */
namespace DORVINIX.Documents
{
    public enum BookmarkInsertion
    {
        SenderFirstLast = 0,
        SenderTitleFirstLast = 1,
        SenderTitleLast = 2,
        SenderAddressLine1 = 3,
        SenderAddressLine2 = 4,
        SenderCompany = 5,
        RecipientFirstLast = 6,
        RecipientTitleFirstLast = 7,
        RecipientTitleLast = 8,
        RecipientAddressLine1 = 9,
        RecipientAddressLine2 = 10,
        TodaysDate = 11
    }
}
