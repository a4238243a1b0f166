/*
 * Heat-flow formulas for flat-wall conduction, convection, radiation and conduction through a
 * cylindrical wall, plus a brute-force solver built on them. HeatTransferProblem searches a grid
 * of outer and inner wall temperatures for a pipe carrying hot fluid. It picks the pair where
 * three flows agree best: convection from the fluid to the inner wall, conduction through the
 * wall, and convection plus radiation from the outer wall. It then prints that pair, the three
 * flows and their mean.
 */
using System;

namespace Galvevex.Engineering
{
	public class HeatTransfer
	{
		public static float Conduction(float k, float area, float highTemp, float lowTemp, float thickness) 
		{
			return k*area*(highTemp - lowTemp)/thickness;
		}

		public static float Convection(float h, float area, float highTemp, float lowTemp) 
		{
			return h*area*(highTemp - lowTemp);
		}
		
		public static float Radiation(float emissivity, float area, float highTemp, float lowTemp) 
		{
			// Stefan–Boltzmann law; temperatures must be in kelvin because they are raised to the
			// fourth power.
			return (float)(5.67E-8 * emissivity * area * (Math.Pow(highTemp,4) - Math.Pow(lowTemp,4)));
		}

		public static float CylindricalConduction(float k, float L, float Rout, float Rin, float highTemp, float lowTemp) 
		{
			// Equal radii make the logarithm zero, so the result becomes infinite, or NaN when the
			// temperatures are also equal.
			return (float)(2*Math.PI*k*L*(highTemp - lowTemp)/Math.Log(Rout/Rin));
		}

		public static void HeatTransferProblem(int iterations, float tInMin, float tInMax, float tOutMin, float tOutMax, bool report) 
		{
			const float emissivity = 0.7f;
			const float metalK		= 52;
			const float outsideR	= 0.023f;
			const float insideR		= 0.02f;		
			const float ho			= 15;
			const float hi			= 120;
			const float L			= 15;

			float Ai = (float)(2*Math.PI*insideR*L);
			float Ao = (float)(2*Math.PI*outsideR*L);

			// Inner fluid at 90 °C and surroundings at 10 °C, converted to kelvin for the
			// radiation term.
			float Th = 90 + 273;
			float Tc = 10 + 273;

			float tOut = 0;
			float tIn = 0;
		
			float Q;		
			float Qcond;
			float Qrad;

			float Qdiff_i;
			float Qdiff_c;
			float Qdiff_h;
			
			float lastOutValue = 0;
			float lastInValue	= 0;
			float lowestDiffValue = float.MaxValue;

			// Example: iterations 10000 gives a 100 by 100 grid; each temperature steps from its
			// minimum up to, but not including, its maximum.
			int subIterations = (int)Math.Sqrt( iterations );
		
			for(int i=0; i<subIterations; i++) 
			{
				tOut = tOutMin + i*(tOutMax - tOutMin)/subIterations;
				for(int j=0; j<subIterations; j++) 
				{						
					tIn = tInMin + j*(tInMax - tInMin)/subIterations;
						
					Q			= Convection( hi, Ai, Th, tIn );

					Qcond		= CylindricalConduction( metalK, L, outsideR, insideR, tOut, tIn );

					Qrad		= Convection( ho, Ao, tOut, Tc ) + Radiation( emissivity, Ao, tOut, Tc );

					
					// Fourth powers keep every mismatch positive and weight large imbalances far
					// more than small ones when the sum is compared.
					Qdiff_i = (float)Math.Pow( Q - Qcond, 4 );
					Qdiff_c = (float)Math.Pow( Qcond - Qrad, 4 );
					Qdiff_h = (float)Math.Pow( Q - Qrad, 4 );

					if( Qdiff_i + Qdiff_c + Qdiff_h < lowestDiffValue ) 
					{
						lowestDiffValue = Qdiff_i + Qdiff_c + Qdiff_h;
						lastOutValue = tOut;
						lastInValue = tIn;
					}
				}

				if( report ) 
				{
					if( i % 10 == 0 ) 
					{
						Console.WriteLine("i = {0} of {1}", i, subIterations);
					}
				}
			}

			Console.WriteLine("Tout = {0}\t\tTin = {1}", lastOutValue, lastInValue);
			Q = Convection( hi, Ai, Th, lastInValue );
			Qcond = CylindricalConduction( metalK, L, outsideR, insideR, lastOutValue, lastInValue );
			Qrad = Convection( ho, Ao, lastOutValue, Tc ) + Radiation( emissivity, Ao, lastOutValue, Tc );

			// Average of the three flows recomputed at the best pair after the search.
			float AvgQ = (Q + Qcond + Qrad)/3;

			Console.WriteLine("Values = [{0},{1},{2}] Avg = {3}", Q, Qcond, Qrad, AvgQ); 
		}
	}
}
