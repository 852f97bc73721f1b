/*
 * Accepts an element when a DbExpression evaluates to true on it, and records whether the latest
 * evaluation failed so that callers can fetch the expression's error.
 */
using Melnovo.Core.Utilities.Messaging;

namespace Melnovo.Core.Database.Filters;

public class ExpressionFilter : BaseFilter
{
	private DbExpression m_exp;

	private bool m_ErrorOnValid = false;

	public DbExpression Expression
	{
		get
		{
			return m_exp;
		}
		set
		{
			m_exp = value;
		}
	}

	public ExpressionFilter(DbExpression expression)
	{
		m_exp = expression;
	}

	public override bool Equals(object o)
	{
		if (o.GetType() != typeof(ExpressionFilter))
		{
			return false;
		}
		ExpressionFilter expressionFilter = (ExpressionFilter)o;
		return m_exp == expressionFilter.m_exp;
	}

	public override int GetHashCode()
	{
		return m_exp.GetHashCode();
	}

	public override object Clone()
	{
		return new ExpressionFilter(m_exp);
	}

	public override bool Valid(DbElement ele)
	{
		bool pval = false;
		// Cleared on every call, so ErrorOnValid and GetError describe only the latest Valid call.
		m_ErrorOnValid = false;
		if (!ele.EvaluateValidBool(m_exp, ref pval))
		{
			m_ErrorOnValid = true;
		}
		return pval;
	}

	public override bool ErrorOnValid => m_ErrorOnValid;

	public override PdmsMessage GetError()
	{
		// Null unless the latest evaluation failed.
		if (m_ErrorOnValid)
		{
			return m_exp.GetError();
		}
		return null;
	}

	/// <summary>
	/// Never blocks descent, so elements at any depth are evaluated.
	/// </summary>
	public override bool ScanBelow(DbElement ele)
	{
		return true;
	}

	public override string ToString()
	{
		return m_exp.ToString();
	}
}
