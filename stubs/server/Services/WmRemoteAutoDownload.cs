// Stand-in for the product's enterprise server (not the real server): the remote auto-download
// service - the auto-download settings of the schedules, per data source. Its state is
// AutoDownloadState, read from the seed's <AutoDownloadState> element.
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmRemoteAutoDownload;

namespace StubServer
{
	/// <summary>
	/// The remote auto-download service's section of the store: one setting per data source and
	/// schedule.
	/// </summary>
	public class AutoDownloadState
	{
		public List<RemoteAutoDownload> settings = new List<RemoteAutoDownload>();
	}

	/// <summary>
	/// The service at /axis/services/WmRemoteAutoDownload.
	/// </summary>
	[WebService(Namespace = WmRemoteAutoDownload.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmRemoteAutoDownload : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/autodownload";

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllSettingsReturn")]
		public RemoteAutoDownload[] getAllSettings()
		{
			AutoDownloadState state = Store.Section<AutoDownloadState>();
			lock (state)
				return state.settings.ToArray();
		}

		/// <summary>
		/// Stores the settings (all or none): a setting for a data source and schedule that has
		/// one already replaces it. Answers how many settings were stored.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("importSettingsReturn")]
		public int importSettings(RemoteAutoDownload[] in0)
		{
			AutoDownloadState state = Store.Section<AutoDownloadState>();
			lock (state)
			{
				RemoteAutoDownload[] settings = in0 ?? new RemoteAutoDownload[0];
				foreach (RemoteAutoDownload s in settings)
				{
					if (s.datasource == null || s.datasource.Trim().Length == 0)
						throw Store.Fault("InvalidValue", "The setting of schedule " + s.scheduleId + " names no data source.");
				}
				foreach (RemoteAutoDownload s in settings)
				{
					state.settings.RemoveAll(x => x.datasource == s.datasource && x.scheduleId == s.scheduleId);
					state.settings.Add(s);
				}
				return settings.Length;
			}
		}
	}
}
