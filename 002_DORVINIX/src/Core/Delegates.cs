/*
 * Three delegate signatures: an event handler carrying BooleanEventArgs, a string-to-object
 * parser, and an object-to-string formatter.
 */
namespace DORVINIX.Core
{
    public delegate void BooleanEventHandler(object sender, BooleanEventArgs b);
    public delegate object ParseDelegate(string value);
    public delegate string ToStringDelegate(object value);
}
