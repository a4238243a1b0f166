/*
 * Rank names with explicit integer values 0 through 19 in listed order, so casts to and from int
 * stay stable.
 */
namespace Galvevex.Miscellaneous
{
	public enum ArmyRank 
	{
		Private = 0,
		PrivateFirstClass = 1,
		Specialist = 2,
		Corporal = 3,
		Sergeant = 4,
		StaffSergeant = 5,
		SergeantFirstClass = 6,
		MasterSergeant = 7,
		FirstSergeant = 8,
		SergeantMajor = 9,
		SecondLieutenant = 10,
		FirstLientenant = 11,
		Captain = 12,
		Major = 13,
		LieutenantColonel = 14,
		Colonel = 15,
		BrigadierGeneral = 16,
		MajorGeneral = 17,
		LieutenantGeneral = 18,
		General = 19,
	}
}
