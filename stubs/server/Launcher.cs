// Stand-in for the product's enterprise server (not the real server): starts a stand-in of its own
// for tests and scripts, on a free loopback port, and stops it again.
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace StubServer
{
	/// <summary>
	/// A stand-in server running as a child process (`mono StubServer.exe port seed`).
	/// </summary>
	public sealed class Launcher : IDisposable
	{
		private Process _process;

		/// <summary>The service root, e.g. http://127.0.0.1:40123/axis/services/ .</summary>
		public string Root { get; private set; }

		private Launcher()
		{
		}

		/// <summary>
		/// Starts a stand-in with the seed file on a free loopback port and waits until it
		/// answers.
		/// </summary>
		public static Launcher Start(string seedPath)
		{
			string exe = Path.Combine(Path.GetDirectoryName(typeof(Launcher).Assembly.Location), "StubServer.exe");
			Launcher launcher = new Launcher();
			int port = FreePort();
			launcher.Root = "http://127.0.0.1:" + port + "/axis/services/";

			ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + Path.GetFullPath(seedPath) + "\"");
			start.UseShellExecute = false;
			// Stdin is a pipe: the stand-in ends when this process goes away.
			start.RedirectStandardInput = true;
			launcher._process = Process.Start(start);

			DateTime deadline = DateTime.Now.AddSeconds(60);
			while (!Answers(port))
			{
				if (launcher._process.HasExited)
					throw new InvalidOperationException("the stand-in server stopped at its start (exit code " + launcher._process.ExitCode + ")");
				if (DateTime.Now > deadline)
				{
					launcher.Stop();
					throw new TimeoutException("the stand-in server did not answer on port " + port);
				}
				Thread.Sleep(100);
			}
			return launcher;
		}

		/// <summary>
		/// Stops the stand-in.
		/// </summary>
		public void Stop()
		{
			if (_process == null)
				return;
			try
			{
				if (!_process.HasExited)
				{
					_process.Kill();
					_process.WaitForExit(10000);
				}
			}
			catch (InvalidOperationException)
			{
			}
			_process.Dispose();
			_process = null;
		}

		public void Dispose()
		{
			Stop();
		}

		private static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		private static bool Answers(int port)
		{
			try
			{
				using (TcpClient client = new TcpClient())
				{
					client.Connect(IPAddress.Loopback, port);
					return true;
				}
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}
