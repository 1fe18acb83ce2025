using System;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Gives a property its own resource key prefix (Name) and, optionally, its own resource
	/// table (full name, e.g. IxveMex.syvoVex.Common.Resources.CUser).
	/// </summary>
	[AttributeUsage( AttributeTargets.Property, AllowMultiple = false )]
	public class GlobalizedPropertyAttribute : Attribute
	{
		private string _name;
		private string _table = "";

		public GlobalizedPropertyAttribute( string name )
		{
			_name = name;
		}

		public string Name
		{
			get { return _name; }
		}

		public string Table
		{
			get { return _table; }
			set { _table = value == null ? "" : value; }
		}
	}
}
