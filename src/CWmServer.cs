using System;
using System.Xml;
using System.ComponentModel;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Wraps a WmServer from the directory web service so a property grid can show it read-only;
	/// every property reads straight through to the wrapped instance.
	/// </summary>
	public class CWmServer
	{
		/// <summary>
		/// One serializer for WmServer is shared by all instances, built lazily on first use.
		/// </summary>
		private static System.Xml.Serialization.XmlSerializer _serializer = null;
		
		private WmServer _wms;

		private int _userCheckCount = 0;
		
		#region Constructors
		
		/// <summary>
		/// Leaves the wrapped server null, so every property throws until Deserialize assigns one.
		/// </summary>
		public CWmServer()
		{
		}

		public CWmServer(WmServer wms)
		{
			_wms = wms;
			// Null strings become empty so the grid and FormattedDisplay show blanks, not nulls;
			// enterpriseServer is a bool and needs no default.
			if (_wms.serverName == null)  _wms.serverName = "";
			if (_wms.serverType == null)  _wms.serverType = "";
            if (_wms.system == null) _wms.system = "";
            if (_wms.dataSource == null) _wms.dataSource = "";
		}

		/// <summary>
		/// Unlike the WmServer constructor, fields absent from the XML are not defaulted to empty
		/// here.
		/// </summary>
		public CWmServer(XmlNode sNode)
		{
			_wms = new WmServer();
			Constants.LoadObjectAsXML(sNode, _wms);
		}
		#endregion

        #region Public properties

		/// <summary>
		/// Gets the name of the server
		/// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(true), Description("The name of the server")]
		public string Name
		{
			get { return _wms.serverName; }
		}


		/// <summary>
		/// Gets the type of the server
		/// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(true), Description("The type of the server")]
		public string ServerType
		{
			get { return _wms.serverType; }
		}

		/// <summary>
		/// Gets the datasource of the server
		/// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(true), Description("The data source of the server")]
		public string Datasource
		{
			// Guarded separately because the XmlNode and Deserialize paths do not replace a null
			// data source.
			get { return (_wms.dataSource == null) ? "" : _wms.dataSource; }
		}

        /// <summary>
        /// Gets the name of the system
        /// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(true), Description("The name of the system")]
		public string System
		{
			get { return _wms.system; }
		}

		/// <summary>
		/// Gets an indicator of whether the server is an eServer instance
		/// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(true), Description("Is the system an eServer")]
		public bool IsEServer
		{
			get { return _wms.enterpriseServer; }
		}

		/// <summary>
		/// Gets the formatted display string
		/// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(false), Description("The formatted display string for the Server")]
		public string FormattedDisplay
		{
			get { return string.Format("{0} Type:{1}, System:{2}, Datasource:{3}",_wms.serverName,_wms.serverType,_wms.system,_wms.dataSource); }
		}

		/// <summary>
		/// Gets the Display name
		/// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(true), Description("The display name of the Server")]
		public string DisplayName
		{
			// An enterprise server is marked by a trailing asterisk, e.g. "Main" becomes "Main*".
			get
			{
				if (!_wms.enterpriseServer)
					return _wms.serverName;
				else
					return  _wms.serverName + "*";
			}
		}

		public override string ToString()
		{
			return DisplayName;
		}

		/// <summary>
		/// Gets the underlying WmServer instance
		/// </summary>
		[Category("Server Data"), ReadOnly(true), Browsable(false), Description("The base WmServer data")]
		public WmServer WMS
		{
			get { return _wms; }
		}

		public int UserCheckCount
		{
			get { return _userCheckCount; }
			set { _userCheckCount = value; }
		}
        #endregion

        #region Serialization

        /// <summary>
        /// Creating an XmlSerializer builds a serialization assembly, so caching it avoids
        /// repeating that cost; the lazy check is not guarded against concurrent first calls.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer Serializer()
		{
			if (_serializer == null)
				_serializer = new System.Xml.Serialization.XmlSerializer(typeof(WmServer));

			return _serializer;
		}

		/// <summary>
		/// Failures are logged and rethrown, so a caller can tell a failed write from a successful
		/// one.
		/// </summary>
		public void Serialize(XmlTextWriter writer)
		{
			try
			{
				System.Xml.Serialization.XmlSerializer serializer = CWmServer.Serializer();
				serializer.Serialize(writer,_wms);
			}
			catch (Exception e)
			{
				CDiagnostics.WriteLine("CWmServer.Serialize",e.Message,CDiagnostics.DiagnosticLevel.eError);
				throw;
			}
		}

		/// <summary>
		/// Replaces the wrapped server outright; exceptions propagate to the caller, unlike
		/// Serialize.
		/// </summary>
		public void Deserialize(XmlTextReader reader)
		{
			System.Xml.Serialization.XmlSerializer serializer = CWmServer.Serializer();
			_wms = (WmServer)serializer.Deserialize(reader);
		}
		#endregion
	}
}
