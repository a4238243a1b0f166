/*
 * Interface for objects exposing a read-only name, used by ObjectCollection name lookups.
 */
namespace Galvevex
{
	public interface INamedObject 
	{
		string pName {get;}
	}
}
