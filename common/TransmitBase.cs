using System.IO;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Base of the import/export classes: where their log files go.
	/// </summary>
	public class TransmitBase
	{
		public TransmitBase()
		{
		}

		/// <summary>
		/// Directory for export logs; created when missing.
		/// </summary>
		public static string ExportLogPath
		{
			get { return LogDirectory( "Export" ); }
		}

		/// <summary>
		/// Directory for import logs; created when missing.
		/// </summary>
		public static string ImportLogPath
		{
			get { return LogDirectory( "Import" ); }
		}

		private static string LogDirectory( string kind )
		{
			string dir = Path.Combine( Path.Combine( CPreferences.SettingsDirectory, "Logs" ), kind );
			Directory.CreateDirectory( dir );
			return dir;
		}
	}
}
