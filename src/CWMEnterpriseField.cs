#region Using declarations
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
#endregion
namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// An object that wraps an enterprise field.
	/// </summary>
	[GlobalizedObject("IxveMex.syvoVex.Common.Resources.CField")]
	public class CWMEnterpriseField: CWMField
	{
		#region Constructors
		public CWMEnterpriseField()
		{
			_className = GetType().Name;
		}

		public CWMEnterpriseField(WmEnterpriseField WMEF):base(WMEF)
		{
			_className = GetType().Name;
		}
		#endregion
		#region Field definitions
			/// <summary>
			/// Shared by every instance and built on first use only; building an XmlSerializer for
			/// a type is costly, so it is cached.
			/// </summary>
			static XmlSerializer _serializer = null;
		#endregion
		#region XML serialization and deserialization
		/// <summary>
		/// Constructor used for serialization.  Loads the CWMEnterpriseField object as an Xml node
		/// </summary>
		/// <param name="efNode">The xml that contains serialized enterprise field data</param>
		public CWMEnterpriseField(System.Xml.XmlNode efNode)
		{
			_className = GetType().Name;
			_wmf = new WmEnterpriseField();
			// The wrapped object must exist before loading, because the XML is read into it rather
			// than creating a new one.
			Constants.LoadObjectAsXML(efNode, this._wmf);
		}

		private static XmlSerializer Serializer(  )
		{
			if ( _serializer == null )
				_serializer = new XmlSerializer( typeof(WmEnterpriseField ) );
			return _serializer;
		}
		
		public void Serialize( XmlTextWriter writer )
		{
			// A failure is logged and passed on, so the caller can tell a partial write from a full one.
			try
			{
				XmlSerializer serializer = Serializer();
				serializer.Serialize( writer, this._wmf );
			}
			catch(Exception e)
			{
				CDiagnostics.WriteLine("CWMEnterpriseField.Serialize",e.Message, CDiagnostics.DiagnosticLevel.Error);
				throw;
			}

		}

		public void Deserialize( XmlTextReader reader )
		{
			XmlSerializer ser = Serializer();			
			// As in Serialize, errors here reach the caller, and on failure the old wrapped
			// object is kept.
			this._wmf = ( WmEnterpriseField ) ser.Deserialize( reader );
		}
		#endregion
		#region Field properties
		/// <summary>
		/// Gets or sets the the state of the Isparentkey flag.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("Is this field a key from the parent entity")]
		public bool IsParentKey
		{
			get
			{
				return WMEF.parentKey;
			}
			set
			{
				// The lock is raised for the whole edit and then put back to its earlier value
				// rather than cleared, so a setter called while the lock is already held leaves it
				// held.
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = WMEF.parentKey.ToString();
				changeArgs.NewValue = value.ToString();
				// The new value is stored before listeners run so they see the field already
				// changed; a listener may then rewrite NewValue, and that text is what gets kept.
				WMEF.parentKey = value;
				OnFieldChange(changeArgs);
				// NewValue is parsed back, so a listener that sets it to anything other than
				// "True" or "False" makes this setter throw after the field has already taken the
				// first value.
				WMEF.parentKey = Boolean.Parse(changeArgs.NewValue);
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the state of the IsEnabled flag.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("Is this field enabled for Data Collection")]
		public bool IsEnabled
		{
			get
			{
				return WMEF.enabled;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.EnableFieldChange);
				changeArgs.OldValue = WMEF.enabled.ToString();
				changeArgs.NewValue = value.ToString();
				WMEF.enabled = value;
				OnFieldChange(changeArgs);
				WMEF.enabled = Boolean.Parse(changeArgs.NewValue);
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the state of the IsLocal flag.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("Is this a local field")]
		public bool IsLocal
		{
			get
			{
				return WMEF.local;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = WMEF.local.ToString();
				changeArgs.NewValue = value.ToString();
				WMEF.local = value;
				OnFieldChange(changeArgs);
				WMEF.local = Boolean.Parse(changeArgs.NewValue);
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets or sets the the state of the IsDeleted flag.
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("Has the field been deleted by the system")]
		public bool IsDeleted
		{
			get
			{
				return WMEF.deleted;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = WMEF.deleted.ToString();
				changeArgs.NewValue = value.ToString();
				WMEF.deleted = value;
				OnFieldChange(changeArgs);
				WMEF.deleted = Boolean.Parse(changeArgs.NewValue);
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// Gets a value indicating if this field is used as an key for the entity.
		/// </summary>
		[GlobalizedCategory("catKeyInfo")]
		[ReadOnly(true),Browsable(true)]
		[Description("Is this field used as a key for the entity")]
		public bool IsKeyField
		{
			get
			{
				// A field counts as a key whenever its ordinal is zero or more; -1 marks a field
				// outside the key.
				return WMEF.keyOrdinal >= 0;
			}
		}
		/// <summary>
		/// Gets or sets the KeyOrdinal.  This value encodes the field's position in the key.  -1 means the field not used in the key 
		/// </summary>
		[GlobalizedCategory("catKeyInfo")]
		[ReadOnly(true),Browsable(true)]
		[Description("Key Ordinal Value.  -1 designates no key.")]
		public int KeyOrdinal
		{
			get
			{
				return WMEF.keyOrdinal;
			}
			set
			{
				bool originalLock = this.EditLock;
				this.EditLock = true;

				CFieldChangeEventArgs changeArgs
					= new CFieldChangeEventArgs(this, CFieldChangeEventArgs.FieldChangeType.Change);
				changeArgs.OldValue = WMEF.keyOrdinal.ToString();
				changeArgs.NewValue = value.ToString();
				WMEF.keyOrdinal = value;
				OnFieldChange(changeArgs);
				// A listener's NewValue must parse as an integer, or this throws with the field
				// already holding the first value.
				WMEF.keyOrdinal = Int32.Parse(changeArgs.NewValue);
				// Logs the value that was finally kept, which can differ from the one assigned if
				// a listener changed it.
				CDiagnostics.WriteLine("CWMEnterpriseField.KeyOrdinal", string.Format(Messages.GetString(_className, "KeyOrdinalChanged"), changeArgs.NewValue), CDiagnostics.DiagnosticLevel.Info);
				this.EditLock = originalLock;
			}
		}
		/// <summary>
		/// The Icon index used for entity lists.
		/// </summary>
		[GlobalizedCategory("catAppearance")]
		[Description("The icon index for this Field")]
		[Browsable(false)]
		public virtual	int		IconIndex
		{
			get
			{
				string	iconKey = "Field";

				// Checks run in priority order: a parent key beats a plain key, which beats the
				// remote and disabled cases, so one dimension field gets only one icon.
				if (IsDimension)
				{
					if (IsParentKey)
					{
						iconKey = "FieldPK";
					}
					else if (IsKeyField)
					{
						iconKey = "FieldK";
					}
					else if (IsLocal == false)
					{
						if (IsEnabled)
						{
							iconKey = "FieldR";
						}
						else
						{
							iconKey = "FieldR_D";
						}
					}
					else if (IsEnabled == false)
					{
						iconKey = "Field_D";
					}
				}
				else if (IsDimension == false)
				{
					if (IsEnabled)
					{
						iconKey = "FieldT";
					}
					else
					{
						iconKey = "FieldT_D";
					}
				}
				else if (IsEnabled == false)
				{
					iconKey = "Field_D";
				}

				return CEntityIcons.GetImageListIconIndex(iconKey);
			}
		}
		/// <summary>
		/// Gets a color that is the same as the functional area
		/// </summary>
		[Browsable(false),GlobalizedCategory("catMisc"),ReadOnly(true),Description("Field Color")]
		public Color BackgroundColor
		{
			get
			{
				return Constants.FieldColor;
			}
		}
		/// <summary>
		/// The WMEF that is wrapped by the object
		/// </summary>
		[Browsable(false)]
		public WmEnterpriseField WMEF
		{
			get
			{
				// Returns null when the wrapped object is not an enterprise field, and every flag
				// property above then throws.
				return _wmf as WmEnterpriseField;
			}
			set
			{
				_wmf = value;
			}
		}
		#endregion
	}
}
