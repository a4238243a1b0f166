// Stand-in for the outside MathWorks.Expressions library, which cannot be had here. It keeps only
// what DORVINIX calls (the constructor, the variable names and evaluation with given values) and
// hands the parsing and evaluation to the NCalc package.
using System;
using System.Collections.Generic;

namespace MathWorks.Expressions
{
	public class Expression
	{
		private string fText;

		/// <summary>
		/// The text is parsed when it is first used, so a bad expression throws from Variables or
		/// Evaluate, not from here.
		/// </summary>
		public Expression(string expression)
		{
			fText = expression;
		}

		/// <summary>
		/// The names of the expression's variables, each once, in the order they first appear.
		/// </summary>
		public List<string> Variables
		{
			get { return new NCalc.Expression(fText).GetParameterNames(); }
		}

		public double Evaluate(IDictionary<string, double> values)
		{
			NCalc.Expression expression = new NCalc.Expression(fText);

			foreach (KeyValuePair<string, double> value in values)
				expression.Parameters[value.Key] = value.Value;

			return Convert.ToDouble(expression.Evaluate());
		}
	}
}
