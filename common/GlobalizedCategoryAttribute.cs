using System;
using System.ComponentModel;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// A PropertyGrid category whose text is the key's text in the Globalized tables.
	/// </summary>
	[AttributeUsage( AttributeTargets.Property, AllowMultiple = false )]
	public class GlobalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// The tables searched for category keys, in order.
		/// </summary>
		private static readonly string[] _tables = new string[] { "CUser", "CRole", "CField", "CEntity" };

		public GlobalizedCategoryAttribute( string key ) : base( key )
		{
		}

		/// <summary>
		/// The text of the key from the first table that has it; null (the key itself is then
		/// shown) when none has.
		/// </summary>
		protected override string GetLocalizedString( string value )
		{
			foreach( string table in _tables )
			{
				string text = Messages.Find( table, value );
				if( text != null )
				{
					return text;
				}
			}
			return null;
		}
	}
}
