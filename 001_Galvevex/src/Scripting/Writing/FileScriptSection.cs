/*
 * Builds output text for one script section, holding its items and nested sections in lists that
 * callers fill directly.
 */
using System.Collections.Generic;

namespace Galvevex.Scripting.Writing
{
	public class FileScriptSection 
	{
		public FileScriptSection(string identifier) 
		{
			fIdentifier = identifier;
			fSections = new List<FileScriptSection>();
			fItems = new List<FileScriptItem>();
		}

		public List<FileScriptSection> Sections 
		{
			get 
			{
				return fSections;
			}
		}

		public List<FileScriptItem> Items 
		{
			get 
			{
				return fItems;
			}
		}

		/// <summary>
		/// Example: identifier x with one item and empty tabs gives x {\n, then the item text
		/// indented one tab plus \n, then nested sections one tab deeper, then };\n. Items are
		/// written before subsections.
		/// </summary>
		public string FileString(string tabs, FileScriptManager manager) 
		{
			string tmp = string.Empty;

			tmp += tabs;

			if( manager.FormatSectionIdentifiers ) 
			{
				tmp += manager.FormatString( fIdentifier );
			}
			else 
			{
				tmp += fIdentifier;
			}

			tmp += " {\n";

			foreach( FileScriptItem item in fItems ) 
			{
				tmp += item.FileString( tabs + "\t", manager );
				tmp += "\n";
			}

			foreach( FileScriptSection section in fSections ) 
			{
				tmp += section.FileString( tabs + "\t", manager );
			}

			tmp += tabs;
			tmp += "};\n";

			return tmp;
		}

		private List<FileScriptSection>	fSections;
		private List<FileScriptItem>		fItems;
		private	string							fIdentifier;
	}
}
