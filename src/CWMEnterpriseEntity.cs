/*
 * Wraps a WmEnterpriseEntity data object, held in the base field _wme, as a property-grid entity
 * that exposes its defined, enabled, retention and frequency values. Every setter follows one
 * sequence: save and set EditLock, record old and new values as strings in a change event, store
 * the new value, raise OnEntityChange, store whatever NewValue the handlers left, then restore the
 * lock. The icon and background colour are derived from IsDefined and IsEnabled. Instances can
 * also be filled from an XML node, or written and read through one shared XmlSerializer.
 */
using System; 
using System.Windows.Forms; 
using System.ComponentModel;
using System.Drawing;
using IxveMex.syvoVex.Common; 
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping; 

namespace IxveMex.syvoVex.Editors_v4
{
	[GlobalizedObject("IxveMex.syvoVex.Common.Resources.CEntity")]
	public class CWMEnterpriseEntity : CWMEntity
	{
		/// <summary>
		/// Serializer shared by every instance; it stays null until Serializer() first builds it.
		/// </summary>
		static System.Xml.Serialization.XmlSerializer _serializer = null; 

		public CWMEnterpriseEntity() : base()
		{
			// The runtime type name is recorded, so a subclass reports its own name.
			_className=GetType().Name;
		}

		public CWMEnterpriseEntity(WebServices.WmEnterpriseMapping.WmEnterpriseEntity WMEE) : base(WMEE)
		{
			_className=GetType().Name;
		}

		public CWMEnterpriseEntity(System.Xml.XmlNode eeNode)
		{
			_className=GetType().Name;
			// This constructor does not pass data to the base; it creates an empty
			// WmEnterpriseEntity and hands it, with the node, to Constants.LoadObjectAsXML.
			_wme = new Editors_v4.WebServices.WmEnterpriseMapping.WmEnterpriseEntity();
			Constants.LoadObjectAsXML(eeNode, _wme);
		}

		[GlobalizedCategory("catEntityAppearance"),
		Browsable(false),
		Description("The icon index produced from the Image Key")]
		public override int IconIndex
		{
			get
			{
				int iconIndex = -1;
				// Undefined is checked before disabled, so an entity that is both shows the
				// "Notreportable" icon; only a defined, enabled entity uses base.IconIndex.
				if (!this.IsDefined)
					iconIndex = CEntityIcons.GetImageListIconIndex("Notreportable");
				else if (!this.IsEnabled)
					iconIndex = CEntityIcons.GetImageListIconIndex("EntityDisabled"); 
				else
					iconIndex = base.IconIndex;

				return iconIndex;
			}
		}


		[Browsable(false),
		ReadOnly(true),
		Description("Entity Color")]
		public Color BackgroundColor
		{
			get
			{
				// Disabled is checked before undefined here, the reverse of IconIndex, so an
				// entity that is both gets the red tint.
				if (this.IsEnabled == false)
				{
					// Adds 30 to the red channel of Constants.EntityColor and clamps it, e.g. R
					// 240 gives 270, clamped to 255; the three-argument FromArgb returns an opaque
					// colour.
					Color n = Color.FromArgb(30,0,0);
					Color e = Constants.EntityColor;
					int r = e.R + n.R;
					r = r>255?255:r;
					int g = e.G + n.G;
					g = g>255?255:g;
					int b = e.B + n.B;
					b = b>255?255:b;
					return Color.FromArgb(r,g,b);
				}
				else if (this.IsDefined == false)
				{
					// Undefined but enabled entities get the same +30 tint on the green channel
					// instead.
					Color n = Color.FromArgb(0,30,0);
					Color e = Constants.EntityColor;
					int r = e.R + n.R;
					r = r>255?255:r;
					int g = e.G + n.G;
					g = g>255?255:g;
					int b = e.B + n.B;
					b = b>255?255:b;
					return Color.FromArgb(r,g,b);
				}
				else return Constants.EntityColor; 
			}
		}

		[GlobalizedCategory("catEntityControl"),
		Browsable(true), 
		ReadOnly(true),
		Description("Is the Entity Defined in the System")]
		public bool IsDefined
		{
			get { return this.WmEE.defined; }
			set 
			{
				// The previous lock state is saved, so a caller that already held EditLock still
				// holds it afterwards.
				bool saveLock=EditLock; 
				this.EditLock=true; 
				CEntityChangeEventArgs ea = new CEntityChangeEventArgs(this, CEntityChangeEventArgs.EntityChangeType.DefinedStateChange);
				ea.OldValue = this.WmEE.defined.ToString(); 
				ea.NewValue = value.ToString(); 
				// The new value is stored before the event fires, so handlers see the updated
				// entity.
				this.WmEE.defined = value;
				this.OnEntityChange(ea); 
				// Handlers may replace ea.NewValue, and their string becomes the stored value, so
				// it must parse as "True" or "False" or Boolean.Parse throws.
				this.WmEE.defined = Boolean.Parse(ea.NewValue); 
				this.EditLock=saveLock;
			}
		}

		[GlobalizedCategory("catEntityControl"),
		Browsable(true),
		ReadOnly(true),
		Description("Has the Entity been Enabled in the System")]
		public bool IsEnabled
		{
			get { return this.WmEE.enabled; }
			set 
			{
				bool saveLock=EditLock; 
				this.EditLock=true; 
				// Same sequence as IsDefined, raised as EnabledEntityChange.
				CEntityChangeEventArgs ea = new CEntityChangeEventArgs(this, CEntityChangeEventArgs.EntityChangeType.EnabledEntityChange);
				ea.OldValue = this.WmEE.enabled.ToString(); 
				ea.NewValue = value.ToString(); 
				this.WmEE.enabled = value;
				this.OnEntityChange(ea); 
				this.WmEE.enabled = Boolean.Parse(ea.NewValue); 
				this.EditLock=saveLock;
			}
		}

		[GlobalizedCategory("catEntityControl"),
		Browsable(true),
		ReadOnly(false),
		Description("Retention period for entity data in the System")]
		public int DataRetention
		{
			get { return this.WmEE.retentionDays; }
			set 
			{ 
				bool saveLock=EditLock; 
				this.EditLock=true;  
				CEntityChangeEventArgs ea = new CEntityChangeEventArgs(this, CEntityChangeEventArgs.EntityChangeType.Change);
				ea.OldValue = this.WmEE.retentionDays.ToString(); 
				ea.NewValue = value.ToString(); 
				this.WmEE.retentionDays = value; 
				this.OnEntityChange(ea); 
				// A handler may substitute another whole number, e.g. "30", which int.Parse then
				// stores.
				this.WmEE.retentionDays = int.Parse(ea.NewValue); 
				this.EditLock=saveLock;
			}
		}

		[GlobalizedCategory("catEntityData"),
		Browsable(true), 
		Editor(typeof(EDataFrequencyEditor),typeof(System.Drawing.Design.UITypeEditor)),				
		ReadOnly(false)]
		public CFrequencyData DataFrequency
		{
			get 
			{	
				// The frequency is stored as seconds and converted to CFrequencyData on every
				// read.
				return CFrequencyData.FromSeconds(this.WmEE.dataFrequency); 
			}
			set 
			{
				bool saveLock=EditLock; 
				this.EditLock=true; 
				CEntityChangeEventArgs ea = new CEntityChangeEventArgs(this, CEntityChangeEventArgs.EntityChangeType.Change);
				ea.OldValue = this.WmEE.dataFrequency.ToString(); 
				// A null value throws here, before any field or event is touched.
				ea.NewValue = value.TotalSeconds.ToString(); 
				this.WmEE.dataFrequency = value.TotalSeconds; 
				this.OnEntityChange(ea); 
				// Because NewValue is parsed back with int.Parse, any replacement a handler writes
				// must be whole seconds.
				this.WmEE.dataFrequency = int.Parse(ea.NewValue); 
				this.EditLock=saveLock;
			}
		}

		[GlobalizedCategory("catEntityData"),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Browsable(false), 
		ReadOnly(true),
		Description("The name of the Parent Entity")]
		public CWMEnterpriseEntity Parent
		{
			// Returns null when the parent is not a CWMEnterpriseEntity; the setter goes through
			// the base ParentObject.
			get { return _parent as CWMEnterpriseEntity; }
			set { this.ParentObject = value; }
		}

		[Browsable(false)]
		public WmEnterpriseEntity WmEE
		{
			get { return this._wme as WmEnterpriseEntity;}
			set { this._wme = value; }
		}


		static System.Xml.Serialization.XmlSerializer Serializer()
		{
			if(_serializer == null)
			{
				_serializer = new System.Xml.Serialization.XmlSerializer(typeof(WmEnterpriseEntity));
			}
			return _serializer;
		}
		/// <summary>
		/// Errors are logged and rethrown, so the caller learns that the writer may hold partial XML.
		/// </summary>
		public void Serialize(System.Xml.XmlTextWriter writer)
		{
			try
			{
				System.Xml.Serialization.XmlSerializer serializer = Serializer();
				serializer.Serialize(writer, _wme);		
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine("CWMEnterpriseEntity.Serialize", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				throw;
			}
		}

		public void Deserialize(System.Xml.XmlTextReader reader)
		{
			System.Xml.Serialization.XmlSerializer serializer = Serializer();
			// Replaces _wme outright without raising a change event, and unlike Serialize it does
			// not log failures.
			this._wme = (WmEnterpriseEntity)serializer.Deserialize(reader);
		}

	}
}
