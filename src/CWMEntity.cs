#region Using directives
using System.ComponentModel;
using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
#endregion

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// An abstract class that wraps an entity (enterprise or module version) for the property grid.
	/// Its setters raise EntityChange, which EnterpriseData writes through to the server.
	/// </summary>
	[GlobalizedObject("IxveMex.syvoVex.Common.Resources.CEntity")]
	public abstract class CWMEntity : CBaseDataAPI
	{
		/// <summary>
		/// Listeners receive the event args by reference and may change NewValue to alter what the
		/// setter stores.
		/// </summary>
		public delegate void EntityChangeHandler(object sender, CEntityChangeEventArgs e);
		public event EntityChangeHandler EntityChange;

		protected WmCommonEntity _wme;
		protected CWMEntity _parent = null;

		public CWMEntity()
		{
			_className = GetType().Name;
		}

		public CWMEntity(WmCommonEntity WME)
		{
			_className = GetType().Name;
			_wme = WME;
		}

		#region Event raisers
		/// <summary>
		/// Raising does nothing when no one is listening, so setters then simply keep the assigned
		/// value.
		/// </summary>
		protected void OnEntityChange(CEntityChangeEventArgs changeArgs)
		{
			if (EntityChange != null)
				EntityChange(this, changeArgs);
		}
		#endregion

		#region Entity properties
		/// <summary>
		/// Gets or sets the name of the entity.
		/// </summary>
		[GlobalizedCategory("catEntityData")]
		[ReadOnly(true), Browsable(true)]
		[Description("The name of the Entity")]
		public string Name
		{
			get
			{
				return _wme.entityName;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CEntityChangeEventArgs changeArgs
					= new CEntityChangeEventArgs(this, CEntityChangeEventArgs.EntityChangeType.Rename);
				changeArgs.OldValue = _wme.entityName;
				changeArgs.NewValue = value;
				// The event fires only for a real change, as for a field's name.
				if (changeArgs.OldValue.Equals(changeArgs.NewValue) == false)
				{
					OnEntityChange(changeArgs);
				}
				// Stored only after listeners ran, so during the event the entity still carries its
				// old name (the handler re-keys its caches from OldValue to NewValue).
				_wme.entityName = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}

		/// <summary>
		/// Gets or sets the parent entity; null for a top-level entity. Setting it raises
		/// ParentChange with the parent names, after _wme.parentEntityName already holds the new
		/// one, so the listener can send the entity as it now is. A listener that refuses the
		/// change puts the old name back into NewValue (or throws); the old parent is then kept.
		/// </summary>
		[Browsable(false)]
		public CWMEntity ParentObject
		{
			get
			{
				return _parent;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CEntityChangeEventArgs changeArgs
					= new CEntityChangeEventArgs(this, CEntityChangeEventArgs.EntityChangeType.ParentChange);
				changeArgs.OldValue = _wme.parentEntityName;
				changeArgs.NewValue = (value == null) ? "" : value.Name;
				string newName = changeArgs.NewValue;
				CWMEntity oldParent = _parent;
				_parent = value;
				_wme.parentEntityName = newName;
				try
				{
					OnEntityChange(changeArgs);
				}
				finally
				{
					if (changeArgs.NewValue != newName)
					{
						_parent = oldParent;
					}
					_wme.parentEntityName = changeArgs.NewValue;
					this.EditLock = originalLock;
				}
			}
		}

		/// <summary>
		/// The icon index produced from the Image Key.
		/// </summary>
		[GlobalizedCategory("catEntityAppearance")]
		[Browsable(false)]
		[Description("The icon index produced from the Image Key")]
		public virtual int IconIndex
		{
			get
			{
				return CEntityIcons.GetImageListIconIndex(_wme.imageKey);
			}
		}
		#endregion

		/// <summary>
		/// Provides a way to determine if an entity is an enterprise entity without resorting to is
		/// statements.
		/// </summary>
		/// <returns>true if the wrapped entity is a WmEnterpriseEntity</returns>
		[Browsable(false)]
		public bool IsEnterpriseEntity()
		{
			return (_wme as WmEnterpriseEntity != null);
		}
	}
}
