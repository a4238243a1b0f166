/*
 * Abstract description of a measurement unit: a full name and a symbol, set once by the
 * constructor and exposed read-only.
 */
namespace Galvevex.Engineering
{
    public abstract class Unit
    {
        private string fFullName;
        private string fSymbol;

        public Unit(string fullName, string symbol)
        {
            fFullName = fullName;
            fSymbol = symbol;
        }

        public string FullName
        {
            get { return fFullName; }
        }

        public string Symbol
        {
            get { return fSymbol; }
        }
    }
}
