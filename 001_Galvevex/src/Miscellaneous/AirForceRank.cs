/*
 * Rank names with explicit integer values 0 through 17 in listed order, so casts to and from int
 * stay stable.
 */
namespace Galvevex.Miscellaneous
{
	public enum AirForceRank 
	{
		Airman = 0,
		AirmanBasic = 1,
		AirmanFirstClass = 2,
		SeniorAirman = 3,
		StaffSergeant = 4,
		TechnicalSergeant = 5,
		MasterSergeant = 6,
		FirstSergeant = 7,
		SecondLieutenant = 8,
		FirstLientenant = 9,
		Captain = 10,
		Major = 11,
		LieutenantColonel = 12,
		Colonel = 13,
		BrigadierGeneral = 14,
		MajorGeneral = 15,
		LieutenantGeneral = 16,
		General = 17
	}
}
