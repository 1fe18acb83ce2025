using System.Net;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// HTTP settings shared by every web service client.
	/// </summary>
	public class WmWebServices
	{
		/// <summary>
		/// Applies the shared settings to req and returns it: one connection per call (no
		/// keep-alive) and no "Expect: 100-continue" round trip before the SOAP body.
		/// </summary>
		public static HttpWebRequest SetHttpRequestSettings( HttpWebRequest req )
		{
			req.KeepAlive = false;
			req.ServicePoint.Expect100Continue = false;
			return req;
		}
	}
}
