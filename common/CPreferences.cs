/*
 * Reads and writes the user's preferences file, a small XML document in the settings directory.
 * Nothing is cached: every getter and SetSize goes through Load, so each call reads the file again
 * and sees edits made since the last call. Refresh rates are positive integer elements under the
 * root that fall back to built-in defaults, and window rectangles are Size elements keyed by name.
 * All file access holds one lock, so a read-modify-write in SetSize cannot interleave with a read
 * in the same process.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// The user's preferences, kept in the plain XML file ~/.ixvemex/preferences.xml:
	/// &lt;preferences&gt;
	///   &lt;RefreshRateEntities&gt;600&lt;/RefreshRateEntities&gt; (also RefreshRateAgents, RefreshRateDatasources; seconds)
	///   &lt;Size key="..." x="" y="" width="" height=""/&gt;
	/// &lt;/preferences&gt;
	/// </summary>
	public class CPreferences
	{
		/// <summary>
		/// Fallback refresh rates in seconds, returned by ReadInt when the element is missing, not
		/// an integer, or not above zero.
		/// </summary>
		private const int DEFAULT_REFRESH_ENTITIES = 600;
		private const int DEFAULT_REFRESH_AGENTS = 60;
		private const int DEFAULT_REFRESH_DATASOURCES = 300;

		private static readonly object _lock = new object();

		/// <summary>
		/// The user's settings directory (~/.ixvemex), created when missing.
		/// </summary>
		internal static string SettingsDirectory
		{
			get
			{
				// Touching this property creates the directory when it does not exist, so callers
				// may write into it right away.
				string dir = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ), ".ixvemex" );
				Directory.CreateDirectory( dir );
				return dir;
			}
		}

		private static string SettingsFile
		{
			get { return Path.Combine( SettingsDirectory, "preferences.xml" ); }
		}

		#region Refresh Rates

		public static int RefreshRateEntities
		{
			get { return ReadInt( "RefreshRateEntities", DEFAULT_REFRESH_ENTITIES ); }
		}

		public static int RefreshRateAgents
		{
			get { return ReadInt( "RefreshRateAgents", DEFAULT_REFRESH_AGENTS ); }
		}

		public static int RefreshRateDatasources
		{
			get { return ReadInt( "RefreshRateDatasources", DEFAULT_REFRESH_DATASOURCES ); }
		}

		#endregion

		#region Sizes

		/// <summary>
		/// The rectangle saved under key; Rectangle.Empty when none is saved.
		/// </summary>
		public static Rectangle GetSize( string key )
		{
			lock( _lock )
			{
				// Load always gives a document with a root element, so FindSize can walk its
				// children even when no file exists yet.
				XmlElement el = FindSize( Load(), key );
				if( el == null )
				{
					return Rectangle.Empty;
				}
				// Attributes that are missing or not integers read as 0, so a partly written entry
				// like x="10" with no width gives a rectangle of width 0, not Rectangle.Empty.
				return new Rectangle( AttrInt( el, "x" ), AttrInt( el, "y" ), AttrInt( el, "width" ), AttrInt( el, "height" ) );
			}
		}

		/// <summary>
		/// Saves r under key in the settings file.
		/// </summary>
		public static void SetSize( string key, Rectangle r )
		{
			lock( _lock )
			{
				XmlDocument doc = Load();
				// Only the first Size element with this key is updated; a new one is appended only
				// when none matches.
				XmlElement el = FindSize( doc, key );
				if( el == null )
				{
					el = doc.CreateElement( "Size" );
					el.SetAttribute( "key", key );
					doc.DocumentElement.AppendChild( el );
				}
				el.SetAttribute( "x", r.X.ToString( CultureInfo.InvariantCulture ) );
				el.SetAttribute( "y", r.Y.ToString( CultureInfo.InvariantCulture ) );
				el.SetAttribute( "width", r.Width.ToString( CultureInfo.InvariantCulture ) );
				el.SetAttribute( "height", r.Height.ToString( CultureInfo.InvariantCulture ) );
				try
				{
					doc.Save( SettingsFile );
				}
				catch( Exception ex )
				{
					// A failed save is logged as a warning and not thrown, so a read-only profile
					// does not break the form that calls this.
					CDiagnostics.WriteLine( "CPreferences.SetSize", ex.Message, CDiagnostics.DiagnosticLevel.Warning );
				}
			}
		}

		#endregion

		#region File Access

		/// <summary>
		/// The settings document; an empty one when the file is missing or unreadable.
		/// </summary>
		private static XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			if( File.Exists( SettingsFile ) )
			{
				try
				{
					doc.Load( SettingsFile );
				}
				catch( Exception ex )
				{
					CDiagnostics.WriteLine( "CPreferences.Load", ex.Message, CDiagnostics.DiagnosticLevel.Warning );
					doc = new XmlDocument();
				}
			}
			// A missing file, or one that failed to parse, leaves the document without a root;
			// adding "preferences" here keeps the DocumentElement uses in the other methods from
			// dereferencing null.
			if( doc.DocumentElement == null )
			{
				doc.AppendChild( doc.CreateElement( "preferences" ) );
			}
			return doc;
		}

		private static XmlElement FindSize( XmlDocument doc, string key )
		{
			foreach( XmlNode n in doc.DocumentElement.ChildNodes )
			{
				XmlElement el = n as XmlElement;
				if( el != null && el.Name == "Size" && el.GetAttribute( "key" ) == key )
				{
					return el;
				}
			}
			return null;
		}

		private static int ReadInt( string name, int defaultValue )
		{
			lock( _lock )
			{
				// The name is used as an XPath relative to the root, so it matches a direct child
				// element of that name.
				XmlNode n = Load().DocumentElement.SelectSingleNode( name );
				int value;
				// "0", "-5" or "abc" all fail this test, so RefreshRateEntities then returns 600.
				if( n != null && int.TryParse( n.InnerText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value ) && value > 0 )
				{
					return value;
				}
				return defaultValue;
			}
		}

		private static int AttrInt( XmlElement el, string name )
		{
			int value;
			int.TryParse( el.GetAttribute( name ), NumberStyles.Integer, CultureInfo.InvariantCulture, out value );
			return value;
		}

		#endregion
	}
}
