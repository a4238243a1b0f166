/*
 * Abstract pairing of a float value with a Unit; only the value is exposed, and Parse returns null
 * for any input.
 */
namespace Galvevex.Engineering
{
    public abstract class EngineeringValue
    {
        private Unit fUnit;
        private float fValue;

        public static EngineeringValue Parse(string data)
        {
            return null;
        }

        public EngineeringValue(float val, Unit unit)
        {
            fValue = val;
            fUnit = unit;
        }

        public float Value
        {
            get { return fValue; }
        }
    }
}
