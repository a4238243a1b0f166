namespace Galvevex.Scripting.Writing
{
	/// <summary>
	/// An object that can write itself out as a script section.
	/// </summary>
	public interface IScriptItem
	{
		FileScriptSection GetScriptRepresentation();
	}
}
