using System;
using System.Xml;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Brings an import file to the format of the current server version. The export file
	/// carries the version that wrote it on its root element (AdminTool/@Version).
	/// </summary>
	public class CTransform
	{
		/// <summary>
		/// The version of this library, written into export files.
		/// </summary>
		public static Version ApplicationVersion
		{
			get { return typeof( CTransform ).Assembly.GetName().Version; }
		}

		/// <summary>
		/// The file format version the current server takes.
		/// </summary>
		public static Version CurrentServerVersion
		{
			get { return ApplicationVersion; }
		}

		/// <summary>
		/// The path of a file in the format of version: a file already of that version (same
		/// major and minor number, or without a version) is used as it is. Returns "" when the
		/// file cannot be read or is of a version no transform is known for.
		/// </summary>
		public static string GetTransformedFile( string path, Version version )
		{
			string fileVersion;
			try
			{
				XmlTextReader reader = new XmlTextReader( path );
				try
				{
					reader.MoveToContent();
					fileVersion = reader.GetAttribute( "Version" );
				}
				finally
				{
					reader.Close();
				}
			}
			catch( Exception ex )
			{
				CDiagnostics.WriteLine( "CTransform.GetTransformedFile", path + ": " + ex.Message, CDiagnostics.DiagnosticLevel.Error );
				return "";
			}

			if( fileVersion == null || fileVersion.Length == 0 )
			{
				return path;
			}
			Version v;
			try
			{
				v = new Version( fileVersion );
			}
			catch( Exception ex )
			{
				CDiagnostics.WriteLine( "CTransform.GetTransformedFile", path + ": " + ex.Message, CDiagnostics.DiagnosticLevel.Error );
				return "";
			}
			if( v.Major == version.Major && v.Minor == version.Minor )
			{
				return path;
			}
			CDiagnostics.WriteLine( "CTransform.GetTransformedFile",
				string.Format( "{0}: no transform from version {1} to {2}", path, v, version ), CDiagnostics.DiagnosticLevel.Error );
			return "";
		}
	}
}
