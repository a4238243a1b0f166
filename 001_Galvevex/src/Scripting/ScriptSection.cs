/*
 * A script section whose body is parsed lazily. The constructor only stores identifier, raw inner
 * text and depth. Analyze pulls bracketed names out of the identifier, then passes the inner text
 * to the manager's Parse to get child sections and items. Sections and Items throw
 * InvalidOperationException until Analyze has run. Identifier is passed through the manager's
 * formatting when FormatSectionIdentifiers is set.
 */
using System;

namespace Galvevex.Scripting
{
	public class ScriptSection 
	{
		public ScriptSection(ScriptManager manager, string identifier, string innerData, int depth) 		
		{
			fSections = new ScriptSectionCollection();

			fManager = manager;
			fIdentifier = identifier;
			fInnerData = innerData;
			fDepth = depth;
			fIsAnalyzed = false;
		}

		public void Analyze() 
		{
			// Takes the flag from the manager's CompleteAnalysis setting.
			Analyze( fManager.CompleteAnalysis );
		}

		public void Analyze(bool complete) 
		{		
			// Repeated calls do nothing, so the flag given on the first call decides the parsed
			// result.
			if( !fIsAnalyzed ) 
			{
				fValidSectionIdentifiers = new StringCollection();
				fValidItemIdentifiers = new StringCollection();
				fNecessaryPrecompiledSections = new StringCollection();

				// Example: identifier a[b] records b, the text between the first [ and the first
				// ]; the loop ends only once String.RemoveRange has taken the [ out.
				while( String.Contains(fIdentifier, "[" ) ) 
				{
					fNecessaryPrecompiledSections.Add( fIdentifier.Substring( fIdentifier.IndexOf("[")+1, fIdentifier.IndexOf("]") - fIdentifier.IndexOf("[") - 1 ) );
					fIdentifier = String.RemoveRange( fIdentifier, fIdentifier.IndexOf("["), fIdentifier.IndexOf("]") );
				}

				// The returned collections replace the empty section collection made in the
				// constructor.
				ScriptData data = fManager.Parse( fInnerData, fDepth, complete );

				fItems = data.Items;
				fSections = data.Sections;

				fIsAnalyzed = true;
			}
		}

		public ScriptSectionCollection Sections 
		{
			get 
			{
				if( !fIsAnalyzed ) 
				{
					throw new InvalidOperationException("Cannot access the members of the section before it is analyzed.");
				}

				return fSections;
			}
		}

		public ScriptItemCollection Items 
		{
			get 
			{
				if( !fIsAnalyzed ) 
				{
					throw new InvalidOperationException("Cannot access the members of the section before it is analyzed.");
				}

				return fItems;
			}
		}

		public bool IsValidSubSection(string identifier) 
		{
			foreach( string subIdentifier in fValidSectionIdentifiers ) 
			{
				if( subIdentifier.Equals( identifier ) ) 
				{
					return true;
				}
			}
			return false;
		}

		public bool IsValidItem(string identifier) 
		{
			foreach( string itemIdentifier in fValidItemIdentifiers ) 
			{
				if( itemIdentifier.Equals( identifier ) ) 
				{
					return true;
				}				
			}
			return false;
		}

		public string Identifier 
		{
			get 
			{				
				if( fManager.FormatSectionIdentifiers ) 
				{
					return fManager.FormatString( fIdentifier );
				}
				else 
				{
					return fIdentifier;
				}
			}
		}
		
		private ScriptManager					fManager;

		private ScriptSectionCollection	fSections;
		private ScriptItemCollection		fItems;

		private string fIdentifier;
		private string fInnerData;

		private StringCollection fValidSectionIdentifiers;
		private StringCollection fValidItemIdentifiers;
		private StringCollection fNecessaryPrecompiledSections;

		private int		fDepth;
		private bool	fIsAnalyzed;
	}
}
