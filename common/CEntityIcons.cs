using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// The icons of entities and fields in the editors' trees and lists: one ImageList whose
	/// images are in the order of a fixed key list.
	/// </summary>
	public class CEntityIcons
	{
		/// <summary>
		/// Image keys, in ImageList order.
		/// </summary>
		private static readonly string[] _keys = new string[]
		{
			"Entity", "EntityDisabled", "Notreportable",
			"Field", "Field_D", "FieldPK", "FieldK", "FieldR", "FieldR_D", "FieldT", "FieldT_D"
		};

		private static ImageList _imageList = null;

		/// <summary>
		/// The index of key in the ImageList; -1 when the key is unknown.
		/// </summary>
		public static int GetImageListIconIndex( string key )
		{
			return Array.IndexOf( _keys, key );
		}

		/// <summary>
		/// The shared ImageList (16x16), one drawn image per key.
		/// </summary>
		public static ImageList ImageList
		{
			get
			{
				if( _imageList == null )
				{
					ImageList il = new ImageList();
					il.ImageSize = new Size( 16, 16 );
					il.ColorDepth = ColorDepth.Depth32Bit;
					foreach( string key in _keys )
					{
						il.Images.Add( key, DrawIcon( key ) );
					}
					_imageList = il;
				}
				return _imageList;
			}
		}

		/// <summary>
		/// A square for entities, a circle for fields; grey when disabled (_D or EntityDisabled),
		/// with a letter for key (K), primary key (PK), remote (R) and text (T) fields.
		/// </summary>
		private static Bitmap DrawIcon( string key )
		{
			bool disabled = key.EndsWith( "_D" ) || key == "EntityDisabled" || key == "Notreportable";
			bool entity = key.StartsWith( "Entity" ) || key == "Notreportable";
			Color fill = disabled ? Color.LightGray : ( entity ? Constants.EntityColor : Constants.FieldColor );

			Bitmap bmp = new Bitmap( 16, 16 );
			using( Graphics g = Graphics.FromImage( bmp ) )
			{
				g.Clear( Color.Transparent );
				using( Brush b = new SolidBrush( fill ) )
				{
					if( entity )
					{
						g.FillRectangle( b, 1, 1, 14, 14 );
						g.DrawRectangle( Pens.DimGray, 1, 1, 13, 13 );
					}
					else
					{
						g.FillEllipse( b, 1, 1, 14, 14 );
						g.DrawEllipse( Pens.DimGray, 1, 1, 13, 13 );
					}
				}
				if( key == "Notreportable" )
				{
					g.DrawLine( Pens.Red, 2, 2, 13, 13 );
				}
				string letter = key.Replace( "Field", "" ).Replace( "_D", "" );
				if( !entity && letter.Length > 0 )
				{
					using( Font f = new Font( FontFamily.GenericSansSerif, 6f ) )
					{
						g.DrawString( letter, f, Brushes.Black, 2, 3 );
					}
				}
			}
			return bmp;
		}
	}
}
