using System.ComponentModel;

using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Read-only grid wrapper for a WmSystem, with null strings shown as empty.
	/// </summary>
	public class CSystem
	{
		private WmSystem _wms;

		#region Constructors

		public CSystem()
		{
			_wms =new WmSystem();
			_wms.ipHostNumber = "";
			_wms.systemName = "";
		}

		/// <summary>
		/// The chained default constructor builds a blank WmSystem that is discarded when the
		/// passed-in instance is assigned.
		/// </summary>
		public CSystem(WmSystem wms) : this()
		{
			_wms = wms;
			// Only the passed instance's null fields are replaced with empty strings.
			if (_wms.ipHostNumber == null)  _wms.ipHostNumber = "";
			if (_wms.systemName == null)  _wms.systemName = "";
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the IP Host Number of the system
		/// </summary>
		[Category("User Data"), ReadOnly(true), Browsable(false), Description("The System IP Number")]
		public string IPHostNumber
		{
			get { return _wms.ipHostNumber; }
		}

		/// <summary>
		/// Gets the name of the system
		/// </summary>
		[Category("User Data"), ReadOnly(true), Browsable(true), Description("The System Name")]
		public string SystemName
		{
			get { return _wms.systemName; }
		}

		/// <summary>
		/// Gets the underlying WmSystem instance
		/// </summary>
		[Category("User Data"), ReadOnly(true), Browsable(false), Description("The WmSystem data")]
		public WmSystem WMS
		{
			get { return _wms; }
		}
		#endregion
	}
}
