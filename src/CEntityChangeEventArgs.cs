namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Raised by an entity's setters (CWMEntity.EntityChange) for EnterpriseData to write the change
	/// through to the server.
	/// </summary>
	public class CEntityChangeEventArgs : CChangeEventArgs
	{
		public enum EntityChangeType
		{
			Rename,
			ParentChange,
			DefinedStateChange,
			EnabledEntityChange,
			Change
		}

		private CWMEntity _entity;
		private EntityChangeType _changeType;

		public CEntityChangeEventArgs(CWMEntity entity, EntityChangeType changeType)
		{
			_entity = entity;
			_changeType = changeType;
		}

		public CWMEntity Entity
		{
			get { return _entity; }
		}

		public EntityChangeType ChangeType
		{
			get { return _changeType; }
		}
	}
}
