// Stand-in for the product's enterprise server (not the real server): the start and the HTTP
// listener. `mono StubServer.exe <port> <seed.xml>` serves the services at
// http://127.0.0.1:<port>/axis/services/<Service>.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Web.Hosting;

namespace StubServer
{
	/// <summary>
	/// Listens on 127.0.0.1, checks HTTP Basic credentials and hands each request to the worker.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// The services the stand-in answers; each is the page &lt;name&gt;.asmx of the site.
		/// </summary>
		public static readonly string[] Services = new string[]
		{
			"WmLdapApi", "WmDataSource", "WmMetaData", "WmHoliday", "WmAgentActivity", "GroupLevelAccessManager",
			"WmEnterpriseMapping", "WmReportDefinition", "WmRemoteAutoDownload", "WmMyProspectPage"
		};

		private const string ServicePath = "/axis/services/";
		private const string Realm = "Enterprise server stand-in";

		private static Worker _worker;

		[DllImport("libc")]
		private static extern int readlink(string path, byte[] buffer, int size);

		public static int Main(string[] args)
		{
			if (args.Length != 2)
			{
				Console.Error.WriteLine("usage: mono StubServer.exe <port> <seed.xml>");
				return 2;
			}
			int port = int.Parse(args[0]);
			string seedPath = Path.GetFullPath(args[1]);

			string siteDir = MakeSite();
			_worker = (Worker)ApplicationHost.CreateApplicationHost(typeof(Worker), "/", siteDir);
			_worker.Load(seedPath);

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Thread accept = new Thread(delegate() { Accept(listener); });
			accept.IsBackground = true;
			accept.Start();

			Console.WriteLine("http://127.0.0.1:" + port + ServicePath);
			Console.Out.Flush();

			// A line or the end of stdin stops the server when stdin is a pipe (the parent that
			// started it, as Launcher does, has gone when the pipe ends); otherwise (a terminal,
			// or /dev/null in the background) it runs until killed.
			if (StdinIsPipe())
				new StreamReader(Console.OpenStandardInput()).ReadLine();
			else
				Thread.Sleep(Timeout.Infinite);
			listener.Close();
			try
			{
				Directory.Delete(siteDir, true);
			}
			catch (IOException)
			{
			}
			return 0;
		}

		/// <summary>
		/// True when standard input is a pipe (Linux).
		/// </summary>
		private static bool StdinIsPipe()
		{
			byte[] buffer = new byte[256];
			try
			{
				int length = readlink("/proc/self/fd/0", buffer, buffer.Length);
				return length > 0 && Encoding.ASCII.GetString(buffer, 0, length).StartsWith("pipe:");
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Makes the ASP.NET site: one .asmx page per service and bin/ with the assemblies.
		/// </summary>
		private static string MakeSite()
		{
			// The site is named after this process; sites left by stand-ins that were killed are
			// removed.
			foreach (string oldSite in Directory.GetDirectories(Path.GetTempPath(), "StubServer-*"))
			{
				int pid;
				if (int.TryParse(Path.GetFileName(oldSite).Substring("StubServer-".Length), out pid) && !Running(pid))
				{
					try
					{
						Directory.Delete(oldSite, true);
					}
					catch (IOException)
					{
					}
					catch (UnauthorizedAccessException)
					{
					}
				}
			}
			string siteDir = Path.Combine(Path.GetTempPath(), "StubServer-" + Process.GetCurrentProcess().Id);
			if (Directory.Exists(siteDir))
				Directory.Delete(siteDir, true);
			string binDir = Path.Combine(siteDir, "bin");
			Directory.CreateDirectory(binDir);
			foreach (string service in Services)
				if (typeof(Program).Assembly.GetType("StubServer." + service) != null)
					File.WriteAllText(Path.Combine(siteDir, service + ".asmx"), "<%@ WebService Class=\"StubServer." + service + "\" %>\n");
			// With custom errors on, a fault's faultstring is the exception's message alone.
			File.WriteAllText(Path.Combine(siteDir, "Web.config"),
				"<?xml version=\"1.0\"?>\n<configuration>\n\t<system.web>\n\t\t<customErrors mode=\"On\" />\n\t</system.web>\n</configuration>\n");
			string exe = typeof(Program).Assembly.Location;
			File.Copy(exe, Path.Combine(binDir, "StubServer.dll"));
			return siteDir;
		}

		private static bool Running(int pid)
		{
			try
			{
				Process.GetProcessById(pid).Dispose();
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		/// <summary>
		/// Takes the requests one after the other and serves each on the thread pool.
		/// </summary>
		private static void Accept(HttpListener listener)
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(delegate { Serve(context); });
			}
		}

		/// <summary>
		/// Answers one request: 401 without valid credentials, 404 for an unknown path, else the
		/// worker's answer.
		/// </summary>
		private static void Serve(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			HttpListenerResponse response = context.Response;
			try
			{
				byte[] body;
				using (MemoryStream buffer = new MemoryStream())
				{
					request.InputStream.CopyTo(buffer);
					body = buffer.ToArray();
				}

				if (!Authorized(request.Headers["Authorization"]))
				{
					response.StatusCode = 401;
					response.AddHeader("WWW-Authenticate", "Basic realm=\"" + Realm + "\"");
					response.Close();
					return;
				}

				string path = request.Url.AbsolutePath;
				string service = path.StartsWith(ServicePath) ? path.Substring(ServicePath.Length) : "";
				if (Array.IndexOf(Services, service) < 0 || request.HttpMethod != "POST")
				{
					response.StatusCode = 404;
					response.Close();
					return;
				}

				WorkerResponse answer = _worker.Process(service + ".asmx", body, request.ContentType, request.Headers["SOAPAction"]);
				response.StatusCode = answer.Status;
				if (!string.IsNullOrEmpty(answer.ContentType))
					response.ContentType = answer.ContentType;
				response.ContentLength64 = answer.Body.Length;
				response.OutputStream.Write(answer.Body, 0, answer.Body.Length);
				response.Close();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				try
				{
					response.StatusCode = 500;
					response.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// True when the Authorization header holds Basic credentials of a directory user.
		/// </summary>
		private static bool Authorized(string authorization)
		{
			if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
				return false;
			string pair;
			try
			{
				pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
			}
			catch (FormatException)
			{
				return false;
			}
			int colon = pair.IndexOf(':');
			if (colon < 0)
				return false;
			return _worker.CheckUser(pair.Substring(0, colon), pair.Substring(colon + 1));
		}
	}
}
