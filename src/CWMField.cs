#region Using directives
using System;
using ewa_s=IxveMex.syvoVex.Common;
using wme_s=IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
#endregion

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// An abstract class that wraps a field.
	/// </summary>
	[ewa_s.GlobalizedObject("IxveMex.syvoVex.Common.Resources.CField")]
	public abstract class CWMField : CBaseDataAPI
	{
		/// <summary>
		/// Listeners receive the event args by reference and may change NewValue to alter what the
		/// setter stores.
		/// </summary>
		public delegate void FieldChangeHandler(object sender, CFieldChangeEventArgs e);
		public event FieldChangeHandler FieldChange;
		protected wme_s.WmCommonField _wmf;
		public CWMField(wme_s.WmCommonField WMF)
		{
			_className = GetType().Name;
			_wmf = WMF;
		}
		public CWMField()
		{
			_className = GetType().Name;
		}
		#region Event raisers
		/// <summary>
		/// Raising does nothing when no one is listening, so setters then simply keep the assigned
		/// value.
		/// </summary>
		protected void OnFieldChange(CFieldChangeEventArgs changeArgs)
		{
			if (FieldChange != null)
				FieldChange(this, changeArgs);
		}
		#endregion
		#region Field properties
		/// <summary>
		/// Gets or sets the the name of the field.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("The name of the Field")]
		public string Name
		{
			get
			{
				return _wmf.fieldName;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Rename);
				changeArgs.OldValue = _wmf.fieldName;
				changeArgs.NewValue = value;
				// The event fires only for a real change (a field with no name yet included),
				// while a rename to the same name is stored quietly.
				if (String.Equals(changeArgs.OldValue, changeArgs.NewValue) == false)
				{
					OnFieldChange(changeArgs);
				}
				// Unlike other setters, the name is stored only after listeners run, so during the
				// event the field still carries its old name.
				_wmf.fieldName = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the first heading par.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(false),Browsable(true)]
		[Description("The value for the first heading line of a report")]
		public virtual string Heading1
		{
			get
			{
				return _wmf.heading1;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = _wmf.heading1;
				changeArgs.NewValue = value;
				// Stored before the event so listeners read the new heading from the field itself;
				// whatever they leave in NewValue is kept.
				_wmf.heading1 = value;
				OnFieldChange(changeArgs);
				_wmf.heading1 = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the second heading part.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(false),Browsable(true)]
		[Description("The value for the second heading line of a report")]
		public virtual string Heading2
		{
			get
			{
				return _wmf.heading2;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = _wmf.heading2;
				changeArgs.NewValue = value;
				_wmf.heading2 = value;
				OnFieldChange(changeArgs);
				_wmf.heading2 = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the description of the field.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(false),Browsable(true)]
		[Description("The description of the Field")]
		public virtual string Description
		{
			get
			{
				return _wmf.description;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = _wmf.description;
				changeArgs.NewValue = value;
				_wmf.description = value;
				OnFieldChange(changeArgs);
				_wmf.description = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the group that the field is a member of.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("The group type of the Field")]
		public string GroupType
		{
			get
			{
				return _wmf.groupName;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = _wmf.groupName;
				changeArgs.NewValue = value;
				_wmf.groupName = value;
				OnFieldChange(changeArgs);
				_wmf.groupName = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the parent entity of the field.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(false)]
		[Description("The name of the Parent Entity")]
		public string ParentEntity
		{
			get
			{
				return _wmf.entityName;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.ParentChange);
				changeArgs.OldValue = _wmf.entityName;
				changeArgs.NewValue = value;
				// The parent name changes before listeners run, which lets a listener move the
				// field between entities while seeing the new owner.
				_wmf.entityName = value;
				OnFieldChange(changeArgs);
				_wmf.entityName = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets a value of Aggregation for the field.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[Editor(typeof(EAggregationTypeEditor), typeof(UITypeEditor))]
		[ReadOnly(false),Browsable(true)]
		[Description("Field Aggregation Value")]
		public string Aggregation
		{
			get
			{
				return _wmf.aggregationType;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;
				string newValue = "";

				// Reading Length throws on null; an empty string is stored as a fresh empty
				// string.
				if (value.Length > 0)
					newValue = value;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = _wmf.aggregationType;
				changeArgs.NewValue = newValue;
				_wmf.aggregationType = newValue;
				OnFieldChange(changeArgs);
				_wmf.aggregationType = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}		
		/// <summary>
		/// Gets or sets the the state of the IsDimension flag.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("Is this a Dimension type field")]
		public bool IsDimension
		{
			get
			{
				return _wmf.dimension;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = _wmf.dimension.ToString();
				changeArgs.NewValue = value.ToString();
				_wmf.dimension = value;
				OnFieldChange(changeArgs);
				// A listener's NewValue must stay a parseable bool, or this throws after the flag
				// has taken the first value.
				_wmf.dimension = Boolean.Parse(changeArgs.NewValue);
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Property that holds data type of a field
		/// </summary>
		[Editor(typeof(EDataTypeEditor), typeof(UITypeEditor))]
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(false),Browsable(true)]
		[Description("Field DataType Value")]
		public string DataType
		{
			get
			{
				return _wmf.dataType;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;
				string newValue = "";

				// As with Aggregation, a null value throws here before anything is changed or
				// reported.
				if (value.Length > 0)
					newValue = value;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = _wmf.dataType;
				changeArgs.NewValue = newValue;
				_wmf.dataType = newValue;
				OnFieldChange(changeArgs);
				_wmf.dataType = changeArgs.NewValue;
				this.EditLock = originalLock;
			}
		}
		#endregion
		/// <summary>
		/// Provides a way to determine if a field is an enterprise field without resorting to is statements.
		/// </summary>
		/// <returns>true if the field is a CWMEnterpriseField</returns>
		[Browsable(false)]
		public bool IsEnterpriseField()
		{
			// Decided by the wrapped object's type, not the wrapper's, so a base wrapper around an
			// enterprise field also answers true.
			return (_wmf as WmEnterpriseField != null);
		}
		/// <summary>
		/// Provides a way to determine if a field is a MVField without resorting to is statements.
		/// </summary>
		/// <returns>true if the field is a CWMMVField</returns>
		[Browsable(false)]
		public	bool IsMVField()
		{
			// A wrapped udc field also answers true, as long as its type derives from
			// WmModuleVersionField.
			return (_wmf as WmModuleVersionField != null);
		}
	}
}
