using System;
using System.Diagnostics;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Diagnostic output of the editors. A line is written (to Trace and the error stream) when
	/// its level is at or above the current threshold Level in severity.
	/// </summary>
	public class CDiagnostics
	{
		/// <summary>
		/// Levels from the most severe to the least; the names are those the editors use.
		/// </summary>
		public enum DiagnosticLevel
		{
			Cancelled,
			Error,
			Errors,
			eError,
			HIGH,
			High,
			minimal,
			Warning,
			Medium,
			limited,
			Event,
			Information,
			Info,
			Details,
			Verbose,
			verbose,
			Debug
		}

		private static DiagnosticLevel _level = DiagnosticLevel.Warning;
		private static readonly object _lock = new object();

		/// <summary>
		/// The threshold: lines less severe than this are not written.
		/// </summary>
		public static DiagnosticLevel Level
		{
			get { return _level; }
			set { _level = value; }
		}

		public static void WriteLine( string source, string message, DiagnosticLevel level )
		{
			if( level > _level )
			{
				return;
			}
			string line = string.Format( "{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}: {3}", DateTime.Now, level, source, message );
			lock( _lock )
			{
				Trace.WriteLine( line );
				Console.Error.WriteLine( line );
			}
		}
	}
}
