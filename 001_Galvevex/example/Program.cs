/*
 * Reads a script either from the file named by the first argument or, when no such file exists,
 * from the argument text itself, with a built-in sample when no argument is given. Print then
 * walks the parsed tree, listing it with indentation while copying every item and section into a
 * FileScriptSection tree rooted at "Script". That copy is written back out through FileString.
 */
using System;
using System.IO;
using Galvevex;
using Galvevex.Engineering;
using Galvevex.Scripting;
using Galvevex.Scripting.Writing;

// Parses a script given as text or as a file path, prints it, writes it back and prints two
// formula results.
class Program
{
	static void Main(string[] args)
	{
		string text = args.Length > 0 ? args[0] : "a=1;b{c=2;};";
		ScriptManager manager = new ScriptManager();
		// Any argument that is not the path of an existing file goes to Parse, so script text that
		// happens to equal a file name is read as that file.
		ScriptData data = File.Exists(text) ? manager.ParseFile(text) : manager.Parse(text, 0);

		FileScriptSection root = new FileScriptSection("Script");
		Print(data.Sections, data.Items, root, "");

		Console.WriteLine();
		Console.Write(root.FileString("", new FileScriptManager()));
		Console.WriteLine();
		Console.WriteLine("Conduction (k=50, A=2, 30-20, 0.5): " + HeatTransfer.Conduction(50, 2, 30, 20, 0.5f));
		Console.WriteLine("Real GDP (200, deflator 125): " + Economics.RealGDP(200, 125));
	}

	static void Print(ScriptSectionCollection sections, ScriptItemCollection items, FileScriptSection into, string indent)
	{
		foreach (ScriptItem item in items)
		{
			Console.WriteLine(indent + "item " + item.Identifier + "=" + item.Data);
			into.Items.Add(new FileScriptItem(item.Identifier, item.Data));
		}

		foreach (ScriptSection section in sections)
		{
			Console.WriteLine(indent + "section " + section.Identifier);
			FileScriptSection child = new FileScriptSection(section.Identifier);
			// The child's whole subtree is filled before it is attached, and each level lists its
			// items before its subsections, indented two more spaces per depth.
			Print(section.Sections, section.Items, child, indent + "  ");
			into.Sections.Add(child);
		}
	}
}
