/*
 * Static float helpers for two ratios: real GDP from nominal GDP and a price deflator, and price
 * elasticity of demand.
 */
namespace Galvevex
{
    public class Economics
    {
        public static float RealGDP(float nominalGDP, float priceDeflator)
        {
            // (NominalGDP/GDPDeflator) x 100 = Real GDP
            return nominalGDP * 100 / priceDeflator;
        }

        public static float PriceElasticityOfDemand(float percentDeltaQd, float percentDeltaP)
        {
            // A zero percentDeltaP gives infinity or NaN under float division, not an exception.
            return percentDeltaQd / percentDeltaP;
        }
    }
}
