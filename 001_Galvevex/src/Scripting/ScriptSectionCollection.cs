/*
 * Read-only wrapper over an ordered list of ScriptSection, with lookup by position or by
 * identifier and enumeration in insertion order; only code in the same assembly can add sections.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Galvevex.Scripting
{
	public class ScriptSectionCollection :	IEnumerable<ScriptSection> 
	{
		public ScriptSectionCollection()
		{
			fScriptSections = new List<ScriptSection>();
		}

		public ScriptSection this[string identifier] 
		{
			get 
			{
				foreach( ScriptSection ss in fScriptSections ) 
				{
					// Compares against Identifier, which may be formatted by the manager, so the
					// key must match the formatted form; returns the first match or null.
					if( ss.Identifier.Equals( identifier ) ) 
					{
						return ss;
					}
				}

				return null;
			}
		}

		public ScriptSection this[int index] 
		{
			get 
			{
				return fScriptSections[index];
			}
		}

		public int Count 
		{
			get 
			{
				return fScriptSections.Count;
			}
		}

		internal void Add( ScriptSection section ) 
		{
			fScriptSections.Add( section );
		}

		public IEnumerator<ScriptSection> GetEnumerator() 
		{
			return fScriptSections.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() 
		{
			return fScriptSections.GetEnumerator();
		}

		private List<ScriptSection> fScriptSections;
	}
}
