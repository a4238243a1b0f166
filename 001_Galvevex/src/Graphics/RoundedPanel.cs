/*
 * Corner position and corner type enums, plus a RoundedPanel class holding only an empty
 * constructor.
 */
namespace Galvevex.Graphics
{
	public enum CornerPosition 
	{
		TopRight	= 0,
		BottomRight	= 1,
		BottomLeft	= 2,
		TopLeft		= 3
	}

	public enum CornerType 
	{
		Rounded	= 0,
		Sharp	= 1,
		Bevel	= 2
	}

	public class RoundedPanel
	{
		public RoundedPanel()
		{}
	}
}
