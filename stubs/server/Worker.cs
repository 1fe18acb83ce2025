// Stand-in for the product's enterprise server (not the real server): the part that runs in the
// ASP.NET application domain. The listener in the default domain hands it each SOAP request; it
// runs the request through HttpRuntime and hands back status, content type and body.
using System;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace StubServer
{
	/// <summary>
	/// The answer of one request, carried back across the application domains.
	/// </summary>
	[Serializable]
	public class WorkerResponse
	{
		public int Status;
		public string ContentType;
		public byte[] Body;
	}

	/// <summary>
	/// Lives in the ASP.NET application domain made by ApplicationHost.CreateApplicationHost.
	/// </summary>
	public class Worker : MarshalByRefObject
	{
		/// <summary>
		/// Keeps the worker alive for as long as the host runs.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		/// <summary>
		/// Loads the seed into this domain's store.
		/// </summary>
		public void Load(string seedPath)
		{
			Store.Load(seedPath);
		}

		/// <summary>
		/// True when the user id and password belong to a directory user of the store.
		/// </summary>
		public bool CheckUser(string userId, string password)
		{
			return WmLdapApi.CheckPassword(userId, password);
		}

		/// <summary>
		/// Runs one POST to page (e.g. "WmDataSource.asmx") through ASP.NET.
		/// </summary>
		public WorkerResponse Process(string page, byte[] body, string contentType, string soapAction)
		{
			StubWorkerRequest request = new StubWorkerRequest(page, body, contentType, soapAction);
			HttpRuntime.ProcessRequest(request);
			request.Done.WaitOne();
			WorkerResponse response = new WorkerResponse();
			response.Status = request.Status;
			response.ContentType = request.ContentType;
			response.Body = request.Output.ToArray();
			return response;
		}
	}

	/// <summary>
	/// A POST request with its body preloaded; the response is kept in memory.
	/// </summary>
	public class StubWorkerRequest : SimpleWorkerRequest
	{
		private byte[] _body;
		private string _contentType;
		private string _soapAction;

		public ManualResetEvent Done = new ManualResetEvent(false);
		public MemoryStream Output = new MemoryStream();
		public int Status = 200;
		public string ContentType = "";

		public StubWorkerRequest(string page, byte[] body, string contentType, string soapAction)
			: base(page, "", TextWriter.Null)
		{
			_body = body;
			_contentType = contentType;
			_soapAction = soapAction;
		}

		public override string GetHttpVerbName()
		{
			return "POST";
		}

		public override string GetKnownRequestHeader(int index)
		{
			if (index == HeaderContentType)
				return _contentType;
			if (index == HeaderContentLength)
				return _body.Length.ToString();
			return base.GetKnownRequestHeader(index);
		}

		public override string GetUnknownRequestHeader(string name)
		{
			if (string.Equals(name, "SOAPAction", StringComparison.OrdinalIgnoreCase))
				return _soapAction;
			return base.GetUnknownRequestHeader(name);
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			if (_soapAction == null)
				return base.GetUnknownRequestHeaders();
			return new string[][] { new string[] { "SOAPAction", _soapAction } };
		}

		public override byte[] GetPreloadedEntityBody()
		{
			return _body;
		}

		public override int GetPreloadedEntityBodyLength()
		{
			return _body.Length;
		}

		public override int GetTotalEntityBodyLength()
		{
			return _body.Length;
		}

		public override bool IsEntireEntityBodyIsPreloaded()
		{
			return true;
		}

		public override int ReadEntityBody(byte[] buffer, int size)
		{
			return 0;
		}

		public override void SendStatus(int statusCode, string statusDescription)
		{
			Status = statusCode;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			if (index == HeaderContentType)
				ContentType = value;
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
				ContentType = value;
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			Output.Write(data, 0, length);
		}

		public override void SendResponseFromMemory(IntPtr data, int length)
		{
			byte[] buffer = new byte[length];
			System.Runtime.InteropServices.Marshal.Copy(data, buffer, 0, length);
			Output.Write(buffer, 0, length);
		}

		public override void EndOfRequest()
		{
			Done.Set();
		}
	}
}
