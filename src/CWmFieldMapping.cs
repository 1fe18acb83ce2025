using System;
using System.ComponentModel;

using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Wraps the WmFieldMapping that maps an enterprise field to a field of one module version
	/// group. In the export file it is written as a WmFieldMapping element.
	/// </summary>
	public class CWmFieldMapping : CWmEntityMapping
	{
		#region Constructors

		/// <summary>
		/// Leaves the mapping null until Deserialize reads one.
		/// </summary>
		public CWmFieldMapping()
		{
		}

		public CWmFieldMapping(WmFieldMapping WMFM, CModuleVersion MV) : base(WMFM, MV)
		{
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The name of the mapped module version field.
		/// </summary>
		public override string Name
		{
			get { return WMFM.moduleVersionFieldName; }
			set { WMFM.moduleVersionFieldName = value; }
		}

		/// <summary>
		/// The module version entity of the mapped field.
		/// </summary>
		public string ParentEntity
		{
			get { return WMFM.moduleVersionEntityName; }
			set { WMFM.moduleVersionEntityName = value; }
		}

		[Browsable(false)]
		public WmFieldMapping WMFM
		{
			// Null if the wrapped mapping is not a field mapping.
			get { return _wmem as WmFieldMapping; }
			set { _wmem = value; }
		}

		#endregion Properties

		protected override Type XmlType
		{
			get { return typeof(WmFieldMapping); }
		}
	}
}
