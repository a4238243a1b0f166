/*
 * Supplies an object's data as an array of strings for printing.
 */
namespace DORVINIX.Core
{
    public interface IPrintableItem
    {
        string[] GetPrintData();
    }
}
