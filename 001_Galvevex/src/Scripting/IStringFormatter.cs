namespace Galvevex.Scripting
{
	/// <summary>
	/// Turns a script string into its formatted form, for example by replacing a placeholder.
	/// </summary>
	public interface IStringFormatter
	{
		string FormatString(string input);
	}
}
