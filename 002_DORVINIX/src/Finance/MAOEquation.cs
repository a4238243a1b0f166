using MathWorks.Expressions;

namespace DORVINIX.Finance
{
	/// <summary>
	/// Container of parsed data defining a MAO equation.  Contains the equation's name,
	/// its numerical/mathematical expression, and its parsed symbol data/information.
	/// </summary>
	public class MAOEquation
	{
	    private string fName;
	    private string fExpressionString;
	    private Expression fExpression;
	    
		public MAOEquation( string name, string expression )
		{
		    fName = name;
		    fExpressionString = expression;
		    // Built once from the same string, so Expression always matches ExpressionString;
		    // neither can be changed afterwards.
		    fExpression = new Expression( fExpressionString );
		}
		
		public string Name
		{
		    get { return fName; }
		}
		
		public string ExpressionString
		{
		    get { return fExpressionString; }
		}
		
		public Expression Expression
		{
		    get { return fExpression; }
		}
	}
}
