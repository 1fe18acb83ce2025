using System;
using System.ComponentModel;

using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Wraps the WmEntityMapping that maps an enterprise entity to an entity of one module version
	/// group. In the export file it is written as a WmEntityMapping element.
	/// </summary>
	public class CWmEntityMapping : CSerializableDataAPI
	{
		protected WmEntityMapping _wmem;
		private CModuleVersion _mv = null;

		#region Constructors

		/// <summary>
		/// Leaves the mapping null until Deserialize reads one.
		/// </summary>
		public CWmEntityMapping()
		{
			_className = GetType().Name;
		}

		public CWmEntityMapping(WmEntityMapping WMEM, CModuleVersion MV)
		{
			_className = GetType().Name;
			_wmem = WMEM;
			_mv = MV;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The name of the mapped module version entity.
		/// </summary>
		public virtual string Name
		{
			get { return _wmem.moduleVersionEntityName; }
			set { _wmem.moduleVersionEntityName = value; }
		}

		[Browsable(false)]
		public WmEntityMapping WMEM
		{
			get { return _wmem; }
			set { _wmem = value; }
		}

		#endregion Properties

		#region Serialization

		/// <summary>
		/// CWmFieldMapping names its own type.
		/// </summary>
		protected override Type XmlType
		{
			get { return typeof(WmEntityMapping); }
		}

		protected override object XmlData
		{
			get { return _wmem; }
			set { _wmem = (WmEntityMapping)value; }
		}

		#endregion Serialization
	}
}
