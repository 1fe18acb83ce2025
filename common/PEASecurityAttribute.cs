using System;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Says which privilege (Access) opens an editor and on which server types
	/// (ProspectEnterprise, ProspectWeb) it is offered. Several may be given; one that passes
	/// is enough.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true, Inherited = true )]
	public class PEASecurityAttribute : Attribute
	{
		private string _access = "";
		private bool _prospectEnterprise = false;
		private bool _prospectWeb = false;

		public PEASecurityAttribute()
		{
		}

		/// <summary>
		/// The privilege name, e.g. "MappingEdit".
		/// </summary>
		public string Access
		{
			get { return _access; }
			set { _access = value; }
		}

		public bool ProspectEnterprise
		{
			get { return _prospectEnterprise; }
			set { _prospectEnterprise = value; }
		}

		public bool ProspectWeb
		{
			get { return _prospectWeb; }
			set { _prospectWeb = value; }
		}
	}
}
