/*
 * Holds one level of parsed script as a collection of sections and a collection of items, filled
 * through AddSection and AddItem and read back by ScriptSection and ScriptGenerator.
 */
namespace Galvevex.Scripting
{
	public class ScriptData
	{
		public ScriptData(ScriptManager manager) 
		{
			fManager = manager;
			fSections = new ScriptSectionCollection();
			fItems = new ScriptItemCollection();
		}

		public ScriptSectionCollection Sections 
		{
			get 
			{
				return fSections;
			}
		}

		public ScriptItemCollection Items 
		{
			get 
			{
				return fItems;
			}
		}

		public void AddSection(ScriptSection ss) 
		{
			fSections.Add( ss );
		}

		public void AddItem( ScriptItem si ) 
		{
			fItems.Add( si );
		}

		
		private ScriptSectionCollection	fSections;
		private ScriptItemCollection		fItems;

		private ScriptManager					fManager;
	}
}
