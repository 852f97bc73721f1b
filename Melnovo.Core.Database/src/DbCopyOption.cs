namespace Melnovo.Core.Database
{

	/// <summary>
	/// Option of element copy behavior
	/// </summary>
	public struct DbCopyOption
	{
		/// <summary>
		/// A default struct has all flags false, so rules are included because the stored flag is
		/// inverted.
		/// </summary>
		private string _fromName;
		private string _toName;
		private bool _rename;
		private bool _reExecuteRules;
		private bool _notIncludeRule;

		/// <summary>
		/// Source name of element to copy.
		/// </summary>
		public string FromName
		{
			get { return _fromName; }
			set { _fromName = value; }
		}

		/// <summary>
		/// Target name as a result of element copy.
		/// </summary>
		public string ToName
		{
			get { return _toName; }
			set { _toName = value; }
		}

		/// <summary>
		/// Rename instead of copying.
		/// </summary>
		public bool Rename
		{
			get { return _rename; }
			set { _rename = value; }
		}

		/// <summary>
		/// Re-execute rules attached to the target.
		/// </summary>
		public bool ReExecuteRules
		{
			get { return _reExecuteRules; }
			set { _reExecuteRules = value; }
		}

		/// <summary>
		/// Control whether copying the rules that specified to source elements.
		/// Set to <c>true</c> if copying rules.
		/// </summary>
		public bool IncludeRules
		{
			// The negated field means default(DbCopyOption) reads IncludeRules as true.
			get { return !_notIncludeRule; }
			set { _notIncludeRule = !value; }
		}
	}
}
