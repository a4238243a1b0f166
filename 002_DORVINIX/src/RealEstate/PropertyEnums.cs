/*
 * Enums for real estate: how similar a comp is, a property's status, and the investment strategy.
 * Status names keep their underscores in ToString output, such as "Bank_Owned".
 */
namespace DORVINIX.RealEstate
{
    public enum PropertySimilarity
    {
        VerySimilar = 0,
        ModeratelySimilar = 1,
        SlightlySimilar = 2
    }

    public enum PropertyStatus
    {
        For_Sale_By_Owner = 0,
        Estate_Sale = 1,
        Bank_Owned = 2,
        HUD_Owned = 3,
        Offer_Made = 4,
        Under_Repair = 5,
        Rental_With_Tenant = 6,
        Rental_Without_Tenant = 7,
        Under_Contract_To_Sell = 8
    }

    public enum PropertyInvestmentStrategy
    {
        Retail = 0,
        Rental = 1,
        Wholesale = 2
    }
}
