/*
 * Declares ScriptObject, a class with only an empty public constructor.
 */
namespace Galvevex.ImprovedScripting
{	
	public class ScriptObject
	{
		public ScriptObject()
		{}
	}
}
