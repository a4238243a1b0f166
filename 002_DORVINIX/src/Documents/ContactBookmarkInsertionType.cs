/*
 * Which piece of contact data to insert, such as name forms, address lines or company.
 */
namespace DORVINIX.Documents
{
    public enum ContactBookmarkInsertionType
    {
        TitleFirstLast = 0,
        TitleLast = 1,
        FirstLast = 2,
        AddressLine1 = 3,
        AddressLine2 = 4,
        CompanyName = 5
    }
}
