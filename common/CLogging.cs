using System;
using System.IO;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Writes import/export log files and counts the lines written by kind: errors, warnings
	/// and diagnostics (every other level except Cancelled).
	/// </summary>
	public class CLogging
	{
		private static int _diagnosticCount = 0;
		private static int _warningCount = 0;
		private static int _errorCount = 0;
		private static readonly object _lock = new object();

		public static int DiagnosticCount
		{
			get { return _diagnosticCount; }
		}

		public static int WarningCount
		{
			get { return _warningCount; }
		}

		public static int ErrorCount
		{
			get { return _errorCount; }
		}

		public static void ResetCounts()
		{
			lock( _lock )
			{
				_diagnosticCount = 0;
				_warningCount = 0;
				_errorCount = 0;
			}
		}

		/// <summary>
		/// Appends a timestamped line to logFile (when a file is given) and counts it.
		/// </summary>
		public static void WriteLog( string logFile, string message, CDiagnostics.DiagnosticLevel level )
		{
			lock( _lock )
			{
				// a cancellation notice is neither an error nor a diagnostic
				if( level != CDiagnostics.DiagnosticLevel.Cancelled )
				{
					if( level <= CDiagnostics.DiagnosticLevel.minimal )
					{
						_errorCount++;
					}
					else if( level <= CDiagnostics.DiagnosticLevel.Medium )
					{
						_warningCount++;
					}
					else
					{
						_diagnosticCount++;
					}
				}

				if( logFile != null && logFile.Length > 0 )
				{
					File.AppendAllText( logFile, string.Format( "{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, level, message, Environment.NewLine ) );
				}
			}
		}
	}
}
