using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Shared constants, enums and helpers of the editors.
	/// </summary>
	public class Constants
	{
		#region Enums

		/// <summary>
		/// Direction of a data transfer. The names are shown as captions.
		/// </summary>
		public enum TransmitType
		{
			Import,
			Export
		}

		/// <summary>
		/// Editor generations a form can be written for (PEAVersionAttribute).
		/// </summary>
		public enum AppEditors
		{
			ClientV3,
			ClientV4
		}

		/// <summary>
		/// The answer given in frmMessage. None until a button is pressed.
		/// </summary>
		public enum MessageResponse
		{
			None,
			Yes,
			No
		}

		#endregion

		#region Application Constants

		/// <summary>
		/// Number of report definitions sent to the server in one call; below 1 sends all at once.
		/// </summary>
		public const int APP_EXPORT_CHUNKSIZE = 100;

		/// <summary>
		/// Time between two refreshes of a data cache.
		/// </summary>
		public static readonly TimeSpan Default_Cache_Refresh_Time = new TimeSpan( 0, 5, 0 );

		public static Color AgentColor
		{
			get { return Color.FromArgb( 255, 214, 153 ); }
		}

		public static Color EntityColor
		{
			get { return Color.FromArgb( 191, 219, 255 ); }
		}

		public static Color FieldColor
		{
			get { return Color.FromArgb( 214, 245, 214 ); }
		}

		private static Icon _appIcon = null;

		/// <summary>
		/// The application icon: a blank (transparent) 16x16 placeholder, built in memory.
		/// </summary>
		public static Icon APP_ICON
		{
			get
			{
				if( _appIcon == null )
				{
					_appIcon = BuildBlankIcon( 16 );
				}
				return _appIcon;
			}
		}

		/// <summary>
		/// Writes a one-image .ico (32-bit, all pixels transparent) and loads it.
		/// </summary>
		private static Icon BuildBlankIcon( int size )
		{
			int pixelBytes = size * size * 4;
			int maskRowBytes = ( ( size + 31 ) / 32 ) * 4;
			int maskBytes = maskRowBytes * size;
			int imageBytes = 40 + pixelBytes + maskBytes;

			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter( ms );
			// ICONDIR
			w.Write( (short)0 );
			w.Write( (short)1 );
			w.Write( (short)1 );
			// ICONDIRENTRY
			w.Write( (byte)size );
			w.Write( (byte)size );
			w.Write( (byte)0 );
			w.Write( (byte)0 );
			w.Write( (short)1 );
			w.Write( (short)32 );
			w.Write( imageBytes );
			w.Write( 22 );
			// BITMAPINFOHEADER (height counts the colour and the mask bitmaps)
			w.Write( 40 );
			w.Write( size );
			w.Write( size * 2 );
			w.Write( (short)1 );
			w.Write( (short)32 );
			w.Write( 0 );
			w.Write( pixelBytes + maskBytes );
			w.Write( 0 );
			w.Write( 0 );
			w.Write( 0 );
			w.Write( 0 );
			// colour bitmap: fully transparent
			w.Write( new byte[ pixelBytes ] );
			// AND mask: every pixel transparent
			byte[] mask = new byte[ maskBytes ];
			for( int i = 0; i < mask.Length; i++ )
			{
				mask[ i ] = 0xFF;
			}
			w.Write( mask );
			w.Flush();
			ms.Position = 0;
			return new Icon( ms );
		}

		#endregion

		#region XML Loading

		/// <summary>
		/// Copies the text of each child element of node into the public field or property of
		/// target with the same name (the case is ignored when no exact match exists), converted
		/// to the member's type: string, bool, the integer and floating types, enums, DateTime,
		/// and arrays of strings (the texts of the element's own child elements). Elements
		/// marked xsi:nil and elements without a matching member are skipped.
		/// </summary>
		public static void LoadObjectAsXML( XmlNode node, object target )
		{
			if( node == null || target == null )
			{
				return;
			}
			Type t = target.GetType();
			foreach( XmlNode child in node.ChildNodes )
			{
				if( child.NodeType != XmlNodeType.Element )
				{
					continue;
				}
				XmlElement el = (XmlElement)child;
				if( el.GetAttribute( "nil", "http://www.w3.org/2001/XMLSchema-instance" ) == "true" )
				{
					continue;
				}

				MemberInfo member = FindMember( t, el.LocalName );
				if( member == null )
				{
					continue;
				}
				Type memberType = member is FieldInfo ? ( (FieldInfo)member ).FieldType : ( (PropertyInfo)member ).PropertyType;

				object value;
				try
				{
					value = ConvertXmlValue( el, memberType );
				}
				catch( Exception ex )
				{
					CDiagnostics.WriteLine( "Constants.LoadObjectAsXML", string.Format( "{0}.{1}: {2}", t.Name, el.LocalName, ex.Message ), CDiagnostics.DiagnosticLevel.Warning );
					continue;
				}
				if( value == null )
				{
					continue;
				}

				if( member is FieldInfo )
				{
					( (FieldInfo)member ).SetValue( target, value );
				}
				else
				{
					( (PropertyInfo)member ).SetValue( target, value, null );
				}
			}
		}

		private static MemberInfo FindMember( Type t, string name )
		{
			BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
			MemberInfo m = FindWritable( t, name, flags );
			if( m == null )
			{
				m = FindWritable( t, name, flags | BindingFlags.IgnoreCase );
			}
			return m;
		}

		private static MemberInfo FindWritable( Type t, string name, BindingFlags flags )
		{
			FieldInfo fi = t.GetField( name, flags );
			if( fi != null && !fi.IsInitOnly )
			{
				return fi;
			}
			PropertyInfo pi = t.GetProperty( name, flags );
			if( pi != null && pi.CanWrite && pi.GetIndexParameters().Length == 0 )
			{
				return pi;
			}
			return null;
		}

		/// <summary>
		/// Converts the text of an element to type; null when the type is not supported.
		/// </summary>
		private static object ConvertXmlValue( XmlElement el, Type type )
		{
			if( type == typeof( string[] ) )
			{
				ArrayList items = new ArrayList();
				foreach( XmlNode item in el.ChildNodes )
				{
					if( item.NodeType == XmlNodeType.Element )
					{
						items.Add( item.InnerText );
					}
				}
				return items.ToArray( typeof( string ) );
			}

			string text = el.InnerText;
			if( type == typeof( string ) )
			{
				return text;
			}
			if( type == typeof( bool ) )
			{
				return XmlConvert.ToBoolean( text.Trim().ToLowerInvariant() );
			}
			if( type.IsEnum )
			{
				return Enum.Parse( type, text.Trim(), true );
			}
			if( type == typeof( DateTime ) )
			{
				return XmlConvert.ToDateTime( text.Trim(), XmlDateTimeSerializationMode.RoundtripKind );
			}
			if( type.IsPrimitive || type == typeof( decimal ) )
			{
				return Convert.ChangeType( text.Trim(), type, CultureInfo.InvariantCulture );
			}
			return null;
		}

		#endregion

		#region Server Error Messages

		private const string RMI_PREFIX = "java.rmi.RemoteException: ";
		private const string RMI_NESTED = "; nested exception is:";

		/// <summary>
		/// Removes the remote-exception wrapper a server may put around its message: a leading
		/// "java.rmi.RemoteException: " and everything from "; nested exception is:" on.
		/// </summary>
		public static string StripRMIFromMessage( string message )
		{
			if( message == null )
			{
				return "";
			}
			string msg = message.Trim();
			if( msg.StartsWith( RMI_PREFIX ) )
			{
				msg = msg.Substring( RMI_PREFIX.Length );
			}
			int nested = msg.IndexOf( RMI_NESTED );
			if( nested >= 0 )
			{
				msg = msg.Substring( 0, nested );
			}
			return msg.Trim();
		}

		/// <summary>
		/// The error key of a server message "Key: text" (after stripping the wrapper); "" when
		/// the message has no key.
		/// </summary>
		public static string GetMessageErrorKey( string message )
		{
			string msg = StripRMIFromMessage( message );
			int colon = msg.IndexOf( ": " );
			if( colon <= 0 )
			{
				return "";
			}
			return msg.Substring( 0, colon );
		}

		/// <summary>
		/// User text for a server message: the localized text of its key (table ServerErrors)
		/// followed by the server's text; the stripped message when the key has no text.
		/// </summary>
		public static string GetMessageFromLocalizedError( string message )
		{
			string msg = StripRMIFromMessage( message );
			string key = GetMessageErrorKey( msg );
			if( key.Length == 0 )
			{
				return msg;
			}
			string localized = Messages.Find( "ServerErrors", key );
			if( localized == null )
			{
				return msg;
			}
			return localized + " " + msg.Substring( key.Length + 2 );
		}

		public static bool MessageIsDuplicateObject( string key )
		{
			return key == "DuplicateObject";
		}

		public static bool MessageIsSystemDefined( string key )
		{
			return key == "SystemDefined";
		}

		public static bool MessageNoReportDefinitions( string key )
		{
			return key == "NoReportDefinitions";
		}

		public static bool MessageLDAPValidations( string key )
		{
			return key == "LDAPValidation";
		}

		#endregion

		#region XmlSerializer Overrides

		/// <summary>
		/// Leaves type.member out of the XML.
		/// </summary>
		public static void SetXmlIgnoreOverride( XmlAttributeOverrides overrides, Type type, string member )
		{
			XmlAttributes attrs = new XmlAttributes();
			attrs.XmlIgnore = true;
			overrides.Add( type, member, attrs );
		}

		/// <summary>
		/// Writes the string array type.member with one itemName element per entry.
		/// </summary>
		public static void SetXmlStringArrayOverride( XmlAttributeOverrides overrides, Type type, string member, string itemName )
		{
			XmlAttributes attrs = new XmlAttributes();
			attrs.XmlArrayItems.Add( new XmlArrayItemAttribute( itemName, typeof( string ) ) );
			overrides.Add( type, member, attrs );
		}

		/// <summary>
		/// Lets type.member be written and read as elementType, under elementName (or the
		/// member's own name when elementName is null).
		/// </summary>
		public static void SetXmlElementOverride( XmlAttributeOverrides overrides, Type type, string member, Type elementType, string elementName )
		{
			XmlAttributes attrs = new XmlAttributes();
			if( elementName == null )
			{
				attrs.XmlElements.Add( new XmlElementAttribute( elementType ) );
			}
			else
			{
				attrs.XmlElements.Add( new XmlElementAttribute( elementName, elementType ) );
			}
			overrides.Add( type, member, attrs );
		}

		#endregion
	}
}
