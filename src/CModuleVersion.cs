using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Basically the current set of runtime data object rolled together.
	/// Amazingly for all of it's complexity, it it just a collection of
	/// data objects.  The complicated part is knowing how to map the
	/// raw data in these objects together for various ways of viewing.
	/// </summary>
	public class CModuleVersion : CBaseDataAPI, System.IComparable
	{
		#region Saved Preferences
		/// <summary>
		/// These preferences are static and shared by all module versions. They reach storage only
		/// through SaveDropDownSizes.
		/// </summary>
		private static System.Drawing.Size _fieldDropDownSize = new Size();
		private static System.Drawing.Size _entityDropDownSize = new Size();
		private static System.Collections.Specialized.ListDictionary _mappingLVColumnWidths =
			new ListDictionary();
		#endregion Saved Preferences

		#region Field Declarations
		WmModuleVersion	_wmmv;
		WmModuleVersionGroup _wmmvg;
		private int _columnWidth = 80;

		private CWMMVEntityCollection _entities = null;
		private System.Windows.Forms.TreeView _entityTree = null;
		private CWmEntityMappingCollection _entityMapping = null;
		private ListViewExCollection _dimensionFieldLVs = new ListViewExCollection();
		private ListViewExCollection _nonDimensionFieldLVs = new ListViewExCollection();
		private CWMMVFieldArrayListCollection _fields = null;
		private CWmFieldMappingCollectionCollection _fieldMapping = null;

		private static readonly string EMAP_DD_NAME = "Ent Map Dropdown";
		private static readonly string FMAP_DD_NAME = "FieldMap Dropdown";
		private static readonly string FMAP_LVWIDTH_NAME = "FMddWidth";

		private static XmlSerializer _serializerWMMV = null;
		private static XmlSerializer _serializerWMMVG = null;
		#endregion Field Declarations

		#region Constructor(s)
		
		/// <summary>
		/// Empty objects have null names, so the hashed names and CompareTo throw until the names
		/// are set.
		/// </summary>
		public CModuleVersion() : this(new WmModuleVersion(), new WmModuleVersionGroup())
		{
		}

		public CModuleVersion(WmModuleVersion WMMV, WmModuleVersionGroup WMMVG) : base()
		{
			_className = GetType().Name;
			_wmmv = WMMV;
			_wmmvg = WMMVG;
		}

		/// <summary>
		/// Only the module version is loaded. _wmmvg stays null, so MVGName, Serialize and
		/// CompareTo on this object fail.
		/// </summary>
		public CModuleVersion(XmlNode mvNode) : base()
		//Create a new Module Version from a serialized XmlNode
		{
			_className = GetType().Name;
			_wmmv = new WmModuleVersion();
			Constants.LoadObjectAsXML(mvNode, _wmmv);		
		}
		#endregion Constructor(s)

		/// <summary>
		/// Width assigned to columns in ListView. Needs to be refactored out as
		/// a degenerate cross of ModuleVersion and the Form where it's used
		/// </summary>
		public int ColumnWidth
		{
			get { return _columnWidth; }
			set { _columnWidth = value; }
		}

		/// <summary>
		/// Save all saved settings when form closes.
		/// </summary> 
		public static void SaveDropDownSizes()
		{
			// The stored rectangle is read first so that its position is kept and only the size
			// changes.
			Rectangle rectCurrent = CPreferences.GetSize(EMAP_DD_NAME);
			rectCurrent.Width = _entityDropDownSize.Width;
			rectCurrent.Height = _entityDropDownSize.Height;
			CPreferences.SetSize(EMAP_DD_NAME, rectCurrent);

			rectCurrent = CPreferences.GetSize(FMAP_DD_NAME);
			rectCurrent.Width = _fieldDropDownSize.Width;
			rectCurrent.Height = _fieldDropDownSize.Height;
			CPreferences.SetSize(FMAP_DD_NAME, rectCurrent);
			
			string settingsKey;
			foreach(DictionaryEntry de in _mappingLVColumnWidths)
			{
				// Each column width is stored under "FMddWidth.<header text>", for example
				// "FMddWidth.Name".
				settingsKey = String.Format("{0}.{1}", FMAP_LVWIDTH_NAME, de.Key);
				CPreferences.SetSize(settingsKey, (Rectangle) de.Value);
			}
		}

		/// <summary>
		/// Exposed to set drop down size.
		/// </summary>
		public static System.Drawing.Size FieldDropDownSize
		{
			get { return _fieldDropDownSize; }
			set { _fieldDropDownSize = value; }
		}
		/// <summary>
		/// Exposed to set entity drop down size.
		/// </summary>
		public static System.Drawing.Size EntityDropDownSize
		{
			get { return _entityDropDownSize; }
			set { _entityDropDownSize = value; }
		}

		/// <summary>
		/// Current width settings hashtable exposed.
		/// </summary>
		public static ListDictionary MappingLVColumnWidths
		{
			get { return _mappingLVColumnWidths; }
		}

		/// <summary>
		/// Write the new column widths to the column width settings hashtable
		/// </summary>
		/// <param name="lv"></param>
		public static void SaveFMDDColumnWidths(ListView lv)
		{
			Rectangle rectCurrent;
			foreach(ColumnHeader ch in lv.Columns)
			{
				// A missing header unboxes null and throws NullReferenceException, so every header
				// must be seeded in _mappingLVColumnWidths before this call.
				rectCurrent = (Rectangle) _mappingLVColumnWidths[ch.Text];
				rectCurrent.Width = ch.Width;
				_mappingLVColumnWidths[ch.Text] = rectCurrent;
			}
		}

		/// <summary>
		/// Read all the column width settings into the list view columns
		/// </summary>
		/// <param name="lv"></param>
		public static void LoadFMDDColumnWidths(ListView lv)
		{
			Rectangle rectCurrent;
			foreach(ColumnHeader ch in lv.Columns)
			{
				rectCurrent = (Rectangle) _mappingLVColumnWidths[ch.Text];
				// A width that was never set or is zero falls back to 80 pixels.
				if(rectCurrent.Width <= 0)
					rectCurrent.Width = 80;
				ch.Width = rectCurrent.Width;
			}
		}

		/// <summary>
		/// Returns an un-resolved uniquely identifiable name string for a MVG.
		/// This string is fed to the resolver function to get the actual object
		/// </summary>
		/// <param name="WMMV">WmModuleVersion to identify</param>
		/// <returns>string</returns>
		/// <remarks>Used to encapsulate how the name is constructed</remarks>
		public static string GetHashedName(WmModuleVersion WMMV)
		{
			// Surrounding spaces are trimmed, so " A " and "A" give the same key, for example
			// "Mod:1.0".
			return WMMV.moduleName.Trim() + ":" + WMMV.versionName.Trim();
		}

		public static string GetHashedName(WmModuleVersion WMMV, WmModuleVersionGroup WMMVG)
		{
			return GetHashedName(WMMV) + ":" + WMMVG.groupName.Trim();
		}

		public string MVGName
		{
			get { return GetHashedName(_wmmv, _wmmvg); }
		}

		public string MVName
		{
			get { return GetHashedName(_wmmv); }
		}

		public WmModuleVersion WMMV
		{
			get { return _wmmv; }
			set { _wmmv = value; }
		}

		public WmModuleVersionGroup WMMVG
		{
			get { return _wmmvg; }
			set { _wmmvg = value; }
		}

		public CWMMVEntityCollection Entities
		{
			get { return _entities; }
			set { _entities = value; }
		}

		public System.Windows.Forms.TreeView EntityTree
		{
			get { return _entityTree; }
			set { _entityTree = value; }
		}

		public CWmEntityMappingCollection EntityMapping
		{
			get { return _entityMapping; }
			set { _entityMapping = value; }
		}

		public ListViewExCollection DimensionFieldLVs
		{
			get { return _dimensionFieldLVs; }
		}

		public ListViewExCollection NonDimensionFieldLVs
		{
			get { return _nonDimensionFieldLVs; }
		}

		public CWMMVFieldArrayListCollection Fields
		{
			get { return _fields; }
			set { _fields = value; }
		}

		public CWmFieldMappingCollectionCollection FieldMapping
		{
			get { return _fieldMapping; }
			set { _fieldMapping = value; }
		}

		#region Serialization
		private static XmlSerializer SerializerWMMV()
		{
			if(_serializerWMMV == null)
			{
				_serializerWMMV = new XmlSerializer(typeof(WmModuleVersion));
			}
			return _serializerWMMV;
		}

		private static XmlSerializer SerializerWMMVG()
		{
			if(_serializerWMMVG == null)
			{
				_serializerWMMVG = new XmlSerializer(typeof(WmModuleVersionGroup));
			}
			return _serializerWMMVG;
		}

		public void Serialize(System.Xml.XmlTextWriter writer)
		{
			try
			{
				XmlSerializer serializerWMMV = SerializerWMMV();
				serializerWMMV.Serialize(writer, _wmmv);
				XmlSerializer serializerWMMVG = SerializerWMMVG();
				// The group is written right after the version. Deserialize reads them back in the
				// same order from the same reader.
				serializerWMMVG.Serialize(writer, _wmmvg);
			}
			catch(Exception e)
			{
				CDiagnostics.WriteLine("CModuleVersion.Serialize", e.Message,
					syvoVex.Common.CDiagnostics.DiagnosticLevel.Errors);
				throw;
			}
		}

		public void Deserialize(System.Xml.XmlTextReader reader)
		{
			XmlSerializer serializerWMMV = SerializerWMMV();
			_wmmv = (WmModuleVersion) serializerWMMV.Deserialize(reader);
			XmlSerializer serializerWMMVG = SerializerWMMVG();
			_wmmvg = (WmModuleVersionGroup) serializerWMMVG.Deserialize(reader);
		}
		#endregion Serialization
		#region IComparable Members
		public int CompareTo(object obj)
		{
			CModuleVersion mv = obj as CModuleVersion;

			// Any object that is not a CModuleVersion sorts before this one.
			if(mv == null) return 1;

			if(_wmmv.moduleName.Equals(mv.WMMV.moduleName))
			{
				if(_wmmv.versionName.Equals(mv.WMMV.versionName))
				{
					// The default group sorts first within a version; two default groups compare
					// by name.
					if(_wmmvg.defaultGroup && !mv.WMMVG.defaultGroup) return -1;
					if(mv.WMMVG.defaultGroup && !_wmmvg.defaultGroup) return 1;
					// Culture-sensitive string comparison. Versions sort as text, so "10" comes
					// before "9".
					return _wmmvg.groupName.CompareTo(mv.WMMVG.groupName);
				}
				else
					return _wmmv.versionName.CompareTo(mv.WMMV.versionName);
			}
			else
				return _wmmv.moduleName.CompareTo(mv.WMMV.moduleName);
		}

		#endregion
	}
}
