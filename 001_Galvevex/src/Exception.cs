/*
 * Exception whose Message returns text fixed at construction, either as given or built with
 * string.Format.
 */
using System;

namespace Galvevex
{
	public class Exception : System.Exception
	{
		private string fMessage;

		public Exception(string message) 
		{			
			fMessage = message;
		}

		public Exception(string formatString, params object[] data) 
		{
			fMessage = string.Format( formatString, data );
		}

		public override string Message 
		{
			get 
			{
				return fMessage;
			}
		}
	}
}
