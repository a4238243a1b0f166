/*
 * Two contact enums: the kind of contact information and an honorific title. Their defaults are
 * EmailAddress and Mr.
 */
namespace DORVINIX.People
{
    public enum ContactInformationType
    {
        EmailAddress = 0,
        PhoneNumber = 1,
        FaxNumber = 2,
        Address = 3
    }

    public enum ContactTitle
    {
        Mr = 0,
        Ms = 1,
        Mrs = 2,
        Dr = 3
    }
}
