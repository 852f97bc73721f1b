/*
 * Exception carrying a module number and an error number alongside its message, and formatting all
 * three in ToString.
 */
using System;
using System.Text;

namespace Melnovo.Core.PMLNet
{
	#region PMLNetException

	public class PMLNetException : System.ApplicationException
	{
		private int m_moduleNumber;
		private int m_errorNumber;
		private string m_errorMessage;
		
		public PMLNetException(
			int moduleNumber,
			int errorNumber,
			string message,
			Exception innerException) : base(message, innerException)
		{
			m_moduleNumber = moduleNumber;
			m_errorNumber = errorNumber;
			m_errorMessage = message;		
		}

		/// <summary>
		/// This overload does not pass the message to the base class, so Message keeps the default
		/// text while ErrorMessage returns the given string.
		/// </summary>
		public PMLNetException(
			int moduleNumber,
			int errorNumber,
			string message) 
		{
			m_moduleNumber = moduleNumber;
			m_errorNumber = errorNumber;
			m_errorMessage = message;		
		}

		public int ModuleNumber
		{
			get { return m_moduleNumber; }
		}

		public int ErrorNumber
		{
			get { return m_errorNumber; }
		}

		public string ErrorMessage
		{
			get { return m_errorMessage.ToString(); }
		}
		

		public override string ToString()
		{
			// For module 3, error 12 and message "Bad", the result is "(3,12)Bad", with no space
			// after the closing parenthesis.
			StringBuilder sb = new StringBuilder("");

			sb.Append("(");
			sb.Append(m_moduleNumber.ToString());
			sb.Append(",");
			sb.Append(m_errorNumber.ToString());
			sb.Append(")");
			sb.Append(m_errorMessage);
			return sb.ToString();
		}
	}
	#endregion

}
