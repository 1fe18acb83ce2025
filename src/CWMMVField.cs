#region Using declarations
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
#endregion
namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// An object that wraps a module version field.
	/// </summary>
	[GlobalizedObject("IxveMex.syvoVex.Common.Resources.CField")]
	public class CWMMVField : CWMField
	{
		#region Field declarations
		/// <summary>
		/// Null when built from XML or with no arguments; only the two-argument constructors set
		/// it.
		/// </summary>
		CModuleVersion _mv = null;
		#endregion
		#region Constructors
		public CWMMVField()
		{
			_className = GetType().Name;
		}
		/// <summary>
		/// Used to construct the object from a WmModuleVersionField
		/// </summary>
		/// <param name="WMMVF">The Mapping generated WmModuleVersionField</param>
		/// <param name="MV">The parent module version </param>
		public CWMMVField(WmModuleVersionField WMMVF, CModuleVersion MV):base(WMMVF)
		{
			_className = GetType().Name;
			this._mv = MV;
		}
		#endregion
		#region XML serialization and deserialization
		/// <summary>
		/// Constructor used for serialization.  Loads the CWMMVField object as an Xml node
		/// </summary>
		/// <param name="mvfNode">The xml that contains serialized module version field data</param>
		public CWMMVField(System.Xml.XmlNode mvfNode)
		{
			_className = GetType().Name;
			this._wmf = new WmModuleVersionField();
			// The object is created first so that the XML is loaded into it; the module version
			// stays null on this path.
			Constants.LoadObjectAsXML(mvfNode, this._wmf);
		}

		#endregion
		#region Field properties
		/// <summary>
		/// Gets the IsVirtual flag.
		/// </summary>
		[GlobalizedCategory("catMVData")]
		[ReadOnly(true)]
		[Browsable(true)]
		public bool IsVirtual
		{
			get
			{
				// Throws when the wrapped object is not a module version field.
				return WMMVF.@virtual;
			}
		}
		/// <summary>
		/// Gets the WMMVF that this object wraps
		/// </summary>
		[Browsable(false)]
		public WmModuleVersionField WMMVF
		{
			get
			{
				return _wmf as WmModuleVersionField;
			}
		}
		/// <summary>
		/// Gets the module version that this object belongs to
		/// </summary>
		[Browsable(false)]
		public CModuleVersion ModuleVersion
		{
			get
			{
				return _mv;
			}
		}
		#endregion
	}
	
	/// <summary>
	/// An object that wraps a module version udc field.
	/// </summary>
	[GlobalizedObject("IxveMex.syvoVex.Common.Resources.CField")]
	public	class CWMMVUDCField : CWMMVField
	{
		#region Constructors
		public CWMMVUDCField()
		{
			_className = GetType().Name;
		}

		public CWMMVUDCField(WmModuleVersionUdcField mvudcf, CModuleVersion mv):base(mvudcf, mv)
		{
			_className = GetType().Name;
		}
		#endregion
		#region XML serialization and deserialization
		/// <summary>
		/// This cache is separate from the base and enterprise ones because each is bound to its
		/// own wrapped type.
		/// </summary>
		private static XmlSerializer _serializer = null;

		private static XmlSerializer Serializer(  )
		{
			if ( _serializer == null )
				_serializer = new XmlSerializer( typeof(WmModuleVersionUdcField ) );
			return _serializer;
		}
		
		public void Serialize( XmlTextWriter writer )
		{
			try
			{
				XmlSerializer serializer = Serializer();
				// Failures are logged and passed on, as in the enterprise field, so callers can
				// detect a failed write.
				serializer.Serialize( writer, this._wmf );
			}
			catch(Exception e)
			{
				CDiagnostics.WriteLine("CWMMVUDCField.Serialize",e.Message, CDiagnostics.DiagnosticLevel.Error);
				throw;
			}
		}

		public void Deserialize( XmlTextReader reader )
		{
			XmlSerializer ser = Serializer();			
			// The cast fails if the XML holds a different type; the old wrapped object then stays
			// in place.
			this._wmf = ( WmModuleVersionUdcField ) ser.Deserialize( reader );
		}
		#endregion
		#region Field properties
		/// <summary>
		/// Gets or sets the the first heading line 
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		public override string Heading1
		{
			get
			{
				return base.Heading1;
			}
			// Overridden only to change the grid attributes to read-only; the setter still runs
			// the base change event.
			set
			{
				base.Heading1 = value;
			}
		}
		/// <summary>
		/// Gets or sets the state of the second heading
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		[Description("The value for the second heading line of a report")]
		public override string Heading2
		{
			get
			{
				return base.Heading2;
			}
			set
			{
				base.Heading2 = value;
			}
		}
		/// <summary>
		/// Gets or sets the state of the Description
		/// </summary>
		[GlobalizedCategory("catFieldData")]
		[ReadOnly(true),Browsable(true)]
		public override string Description
		{
			get
			{
				return base.Description;
			}
			set
			{
				base.Description = value;
			}
		}
		/// <summary>
		/// Gets the state of the validity of the udc
		/// </summary>
		[GlobalizedCategory("catUDCData")]
		[ReadOnly(true),Browsable(true)]
		public bool IsValid
		{
			get
			{
				// Throws when the wrapped object is not a udc field, as do the other udc
				// properties below.
				return WMMVUDCF.valid;
			}
		}		
		/// <summary>
		/// Gets the calculation source.
		/// </summary>
		[GlobalizedCategory("catUDCData")]
		[ReadOnly(true),Browsable(true)]
		public string Calcsource
		{
			get
			{
				return WMMVUDCF.calcSource;
			}
		}
		/// <summary>
		/// Gets the data source name to be used for the udc
		/// </summary>
		[GlobalizedCategory("catUDCData")]
		[ReadOnly(true),Browsable(true)]
		public string DSName
		{
			get
			{
				return WMMVUDCF.dataSourceName;
			}
		}
		/// <summary>
		/// Gets the udc source name
		/// </summary>
		[GlobalizedCategory("catUDCData")]
		[ReadOnly(true),Browsable(true)]
		public string UDCSource
		{
			get
			{
				return WMMVUDCF.udcSource;
			}
		}
		/// <summary>
		/// Gets the orignial name of the source data
		/// </summary>
		[GlobalizedCategory("catUDCData")]
		[ReadOnly(true),Browsable(true)]
		public string OriginalDataSourceName
		{
			get
			{
				return WMMVUDCF.originalDataSourceName;
			}
		}
		/// <summary>
		/// Gets the last modification time of the udc
		/// </summary>
		[GlobalizedCategory("catUDCData")]
		[ReadOnly(true),Browsable(true)]
		public DateTime ModificationTime
		{
			get
			{
				return WMMVUDCF.modificationTime;
			}
		}
		/// <summary>
		/// Gets the WmModuleVersionUdcField that this object wraps
		/// </summary>
		[Browsable(false)]
		public WmModuleVersionUdcField WMMVUDCF
		{
			get
			{
				return _wmf as WmModuleVersionUdcField;
			}
		}
		#endregion
	}
}
