using System;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Raised through CBaseDataAPI.DataChangeError when a data object could not carry a change
	/// through: where it failed and the error.
	/// </summary>
	public class CDataChangeErrorEventArgs : EventArgs
	{
		private string _source;
		private Exception _error;

		public CDataChangeErrorEventArgs(string source, Exception ex)
		{
			_source = source;
			_error = ex;
		}

		public string Source
		{
			get { return _source; }
		}

		public Exception ErrorException
		{
			get { return _error; }
		}
	}
}
