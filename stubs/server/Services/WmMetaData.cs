// Stand-in for the product's enterprise server (not the real server): the metadata service (the
// value lists and the edition and product facts of the server).
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace StubServer
{
	#region State

	/// <summary>
	/// The server's value lists and facts.
	/// </summary>
	public class MetaDataState
	{
		[XmlArrayItem("type")]
		public List<string> aggregationTypes = new List<string>();
		[XmlArrayItem("type")]
		public List<string> dataTypes = new List<string>();
		[XmlArrayItem("state")]
		public List<string> activityStates = new List<string>();
		/// <summary>Data frequencies in seconds.</summary>
		[XmlArrayItem("seconds")]
		public List<int> dataFrequencies = new List<int>();
		public bool enterpriseServer;
		public bool webServer;
		public bool autoDownloadGui;
		/// <summary>The help page, relative to the server's web address.</summary>
		public string adminToolHelp;
		public string productName;
		public string companyName;
		public string releaseNumber;
	}

	#endregion

	/// <summary>
	/// The metadata service at /axis/services/WmMetaData.
	/// </summary>
	[WebService(Namespace = WmMetaData.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmMetaData : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/metadata";

		/// <summary>
		/// The server's release number; for the upgrade check.
		/// </summary>
		public static string ReleaseNumber()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.releaseNumber;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAggregationTypeMetaDataReturn")]
		public string[] getAggregationTypeMetaData()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.aggregationTypes.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getDataTypeMetaDataReturn")]
		public string[] getDataTypeMetaData()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.dataTypes.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getActivityStateMetaDataReturn")]
		public string[] getActivityStateMetaData()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.activityStates.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getDataFrequencyMetaDataReturn")]
		public int[] getDataFrequencyMetaData()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.dataFrequencies.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("isEnterpriseServerReturn")]
		public bool isEnterpriseServer()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.enterpriseServer;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("isWebServerReturn")]
		public bool isWebServer()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.webServer;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("isAutoDownloadGuiReturn")]
		public bool isAutoDownloadGui()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.autoDownloadGui;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAdminToolHelpReturn")]
		public string getAdminToolHelp()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.adminToolHelp;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getProductNameReturn")]
		public string getProductName()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.productName;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getCompanyNameReturn")]
		public string getCompanyName()
		{
			MetaDataState state = Store.Section<MetaDataState>();
			lock (state)
				return state.companyName;
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getReleaseNumberReturn")]
		public string getReleaseNumber()
		{
			return ReleaseNumber();
		}
	}
}
