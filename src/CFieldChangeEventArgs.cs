namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Raised by a field's setters (CWMField.FieldChange) for EnterpriseData to write the change
	/// through to the server.
	/// </summary>
	public class CFieldChangeEventArgs : CChangeEventArgs
	{
		public enum FieldChangeType
		{
			Rename,
			Change,
			ParentChange,
			EnableFieldChange
		}

		private CWMField _field;
		private FieldChangeType _changeType;

		public CFieldChangeEventArgs(CWMField field, FieldChangeType changeType)
		{
			_field = field;
			_changeType = changeType;
		}

		public CWMField Field
		{
			get { return _field; }
		}

		public FieldChangeType ChangeType
		{
			get { return _changeType; }
		}
	}
}
