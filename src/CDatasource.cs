using System;

using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Wraps a WmDataSourceValue, one data source as the data source service reports it. In the
	/// export file it is written as a WmDataSourceValue element.
	/// </summary>
	public class CDatasource : CSerializableDataAPI
	{
		private WmDataSourceValue _wmdsv;

		#region Constructors

		/// <summary>
		/// Leaves the wrapped value null until Deserialize reads one.
		/// </summary>
		public CDatasource()
		{
			_className = GetType().Name;
		}

		public CDatasource(WmDataSourceValue wmdsv)
		{
			_className = GetType().Name;
			_wmdsv = wmdsv;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The name of the data source, its key everywhere.
		/// </summary>
		public string Name
		{
			get { return _wmdsv.name; }
		}

		/// <summary>
		/// The wrapped value; the cache replaces it when it reloads an entry that is not under
		/// EditLock.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public WmDataSourceValue WmDSV
		{
			get { return _wmdsv; }
			set { _wmdsv = value; }
		}

		#endregion Properties

		#region Serialization

		protected override Type XmlType
		{
			get { return typeof(WmDataSourceValue); }
		}

		protected override object XmlData
		{
			get { return _wmdsv; }
			set { _wmdsv = (WmDataSourceValue)value; }
		}

		#endregion Serialization
	}
}
