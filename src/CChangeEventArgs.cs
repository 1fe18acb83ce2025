using System;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Shared part of the entity and field change events. The raiser fills OldValue and NewValue
	/// as text; a listener that cannot carry the change through to the server puts OldValue back
	/// into NewValue and sets LastError, and the raiser then stores NewValue.
	/// </summary>
	public abstract class CChangeEventArgs : EventArgs
	{
		private string _oldValue = null;
		private string _newValue = null;
		private Exception _lastError = null;

		public string OldValue
		{
			get { return _oldValue; }
			set { _oldValue = value; }
		}

		public string NewValue
		{
			get { return _newValue; }
			set { _newValue = value; }
		}

		public Exception LastError
		{
			get { return _lastError; }
			set { _lastError = value; }
		}
	}
}
