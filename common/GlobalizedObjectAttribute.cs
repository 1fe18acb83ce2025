using System;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Names the resource table (e.g. IxveMex.syvoVex.Common.Resources.CUser) that holds the
	/// localized PropertyGrid texts of a class.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = true )]
	public class GlobalizedObjectAttribute : Attribute
	{
		private string _table;

		public GlobalizedObjectAttribute( string table )
		{
			_table = table;
		}

		public string Table
		{
			get { return _table; }
		}
	}
}
