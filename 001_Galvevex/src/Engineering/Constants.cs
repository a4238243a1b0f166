/*
 * Holds float physical and math constants; GoldenRatio is computed at compile time from a rounded
 * Sqrt5.
 */
using System;

namespace Galvevex.Engineering
{
	public class Constants
	{
		public const float StefanBoltzman = 5.67E-8f;
		public const float Pi = (float)Math.PI;
		private const float Sqrt5 = 2.236068f;
		public const float GoldenRatio = (Constants.Sqrt5 + 1.0f)/2.0f;
	}
}
