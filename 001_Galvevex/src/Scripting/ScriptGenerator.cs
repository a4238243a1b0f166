/*
 * Writes a ScriptData tree to a text file, overwriting any existing one. Top-level sections come
 * first, then items. Each section is written as identifier{ followed by its subsections and items,
 * recursively, and closed by };, and each item is written as identifier=data;.
 */
using System.IO;

namespace Galvevex.Scripting
{
	public abstract class ScriptGenerator
	{
		public ScriptGenerator()
		{
		}

		public void WriteToFile(string filePath, ScriptData data) 
		{
			fWriter = new StreamWriter( filePath, false );

			foreach( ScriptSection ss in data.Sections ) 
			{
				WriteSection( ss );
			}

			foreach( ScriptItem si in data.Items ) 
			{
				WriteItem( si );
			}

			fWriter.Close();
		}

		protected void WriteItem(ScriptItem item) 
		{
			fWriter.WriteLine( item.Identifier + "=" + item.Data + ";" );
		}

		protected void WriteSection(ScriptSection section) 
		{
			fWriter.WriteLine( section.Identifier + "{" );

			foreach( ScriptSection ss in section.Sections ) 
			{
				WriteSection( ss );
			}

			foreach( ScriptItem si in section.Items ) 
			{
				WriteItem( si );
			}

			fWriter.WriteLine( "};" );			
		}

		/// <summary>
		/// Assigned only inside WriteToFile, so WriteItem and WriteSection work only during that
		/// call.
		/// </summary>
		private StreamWriter fWriter;
	}
}
