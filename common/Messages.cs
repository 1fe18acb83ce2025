using System;
using System.Collections;
using System.Resources;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// User texts, read from the string tables embedded as
	/// IxveMex.syvoVex.Common.Resources.&lt;table&gt;.
	/// </summary>
	public class Messages
	{
		private const string RESOURCE_PREFIX = "IxveMex.syvoVex.Common.Resources.";

		private static Hashtable _managers = new Hashtable();

		/// <summary>
		/// The tables embedded in this assembly.
		/// </summary>
		private static readonly string[] _resourceNames = typeof( Messages ).Assembly.GetManifestResourceNames();

		/// <summary>
		/// The text of key in table; the key itself when the table or the key is missing.
		/// </summary>
		public static string GetString( string table, string key )
		{
			string text = Find( table, key );
			return text == null ? key : text;
		}

		/// <summary>
		/// The text of key in a table given by its short name (CEServer) or its full resource
		/// name (IxveMex.syvoVex.Common.Resources.CEServer); null when either is missing.
		/// </summary>
		internal static string Find( string table, string key )
		{
			if( table == null || key == null )
			{
				return null;
			}
			string baseName = table.StartsWith( RESOURCE_PREFIX ) ? table : RESOURCE_PREFIX + table;
			if( Array.IndexOf( _resourceNames, baseName + ".resources" ) < 0 )
			{
				return null;
			}
			return Manager( baseName ).GetString( key );
		}

		private static ResourceManager Manager( string baseName )
		{
			lock( _managers )
			{
				ResourceManager rm = _managers[ baseName ] as ResourceManager;
				if( rm == null )
				{
					rm = new ResourceManager( baseName, typeof( Messages ).Assembly );
					_managers[ baseName ] = rm;
				}
				return rm;
			}
		}
	}
}
