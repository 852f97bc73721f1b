using System;

namespace Melnovo.ApplicationFramework.Presentation
{
	/// <summary>
	/// EventArgs for <see ref="ToolsCollection"/> events
	/// </summary>
	public class ToolEventArgs : EventArgs
	{
		/// <summary>
		/// The key is stored exactly as passed, with no check, so handlers must allow for a null or
		/// empty key.
		/// </summary>
		private string _key;

		/// <summary>
		/// The key to initialize the ToolEventArgs with.
		/// <para>The key specified typically corresponds to the <see ref="Tool"/> which raised the event.</para>
		/// </summary>
		public ToolEventArgs(string key)
		{
			_key = key;
		}

		/// <summary>
		/// The key for this Tool.
		/// </summary>
		public string Key
		{
			get { return _key; }
		}
	}
}
