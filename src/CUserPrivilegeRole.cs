/*
 * Wraps the directory service's privilege, role and group records for display in a property grid
 * and for XML persistence. Each class holds one service record, which comes from a service object,
 * from an XmlNode passed to Constants.LoadObjectAsXML, or from Deserialize. Each exposes the
 * record's fields, plus a FormattedDisplay string that ToString returns. Each class keeps one
 * XmlSerializer for its record type, built on first use. CRole and CGroup also carry selection
 * counters, and CGroup a default-group flag; these live only in the wrapper.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;

using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	public class CPrivilege
	{
		private WmPrivilege _wmp;

		/// <summary>
		/// Construtor for CPrivilege
		/// </summary>
		/// <param name="wmp">The specific privilege</param>
		public CPrivilege(WmPrivilege wmp)
		{
			// Only name and type are made non-null; Description can still return null.
			_wmp = wmp;
			if(_wmp.privilegeName == null)
				_wmp.privilegeName = "";
			if(_wmp.privilegeType == null)
				_wmp.privilegeType = "";
		}

		/// <summary>
		/// Contructor for CPrivelege
		/// </summary>
		/// <param name="pNode">Privilege node</param>
		public CPrivilege(XmlNode pNode)
		{
			// Starts from a fresh WmPrivilege, and the loaded string fields are not blanked
			// afterwards, so they may be null where the node lacks them.
			_wmp = new WmPrivilege();
			Constants.LoadObjectAsXML(pNode, _wmp);
		}

		[Category("Privilege Data")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The name of the Privilege")]
		public string Name
		{
			get { return _wmp.privilegeName; }
		}

		[Category("Privilege Data")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The type of the Privilege.")]
		public string Type
		{
			get { return _wmp.privilegeType; }
		}

		[Category("Privilege Data")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The Privilege Description.")]
		public string Description
		{
			get { return _wmp.description; }
		}

		[Category("Privilege Data")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The context of the Privilege.")]
		public ArrayList ApplicationContexts
		{
			// Returns a new list on each call, empty when the record has no contexts, so adding to
			// or removing from it leaves the privilege unchanged.
			get { return _wmp.applicationContexts != null ? new ArrayList(_wmp.applicationContexts) : new ArrayList(); }
		}

		[Category("Privilege Data")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The formatted display string for the privilege")]
		public string FormattedDisplay
		{
			get { return _wmp.privilegeName; }
		}

		[Category("Privilege Data")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The base Privilege data")]
		public WmPrivilege WMP
		{
			get { return _wmp; }
		}

		public override string  ToString()
		{
 			return FormattedDisplay;
		}

		static XmlSerializer _serializer = null;
		private static XmlSerializer Serializer()
		{
			if(_serializer == null)
				_serializer = new XmlSerializer(typeof(WmPrivilege));

			return _serializer;
		}

		public void Serialize(XmlTextWriter writer)
		{
			try
			{
				XmlSerializer s = CPrivilege.Serializer();
				s.Serialize(writer, _wmp);
			}
			catch(Exception ex)
			{
				// Failures are logged and not rethrown, so the caller gets no exception when the
				// writer received only part of the privilege.
				CDiagnostics.WriteLine("CPrivilege.Serialize", ex.Message, CDiagnostics.DiagnosticLevel.Error);
			}
		}

		public void Deserialize(XmlTextReader reader)
		{
			XmlSerializer s = CPrivilege.Serializer();
			// Replaces the wrapped record; name and type are not null-checked here.
			_wmp = (WmPrivilege) s.Deserialize(reader);
		}
	}

	public class CRole : GlobalizedObject
	{
		/// <summary>
		/// Stays null after the parameterless constructor; WMR must be set, or Deserialize called,
		/// before any property that reads the record.
		/// </summary>
		private WmRole _wmr;

		int _selectedItemCount = 0;

		/// <summary>
		/// The Construtor for CRole
		/// </summary>
		public CRole()
		{

		}

		public CRole(WmRole wmr)
		{
			_wmr = wmr;
			if(_wmr.roleName == null)
				_wmr.roleName = "";
		}

		public CRole(XmlNode pNode)
		{
			_wmr = new WmRole();
			Constants.LoadObjectAsXML(pNode, _wmr);
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The name of the Role")]
		[GlobalizedCategory("catRoleData")]
		public string Name
		{
			get { return _wmr.roleName; }
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[GlobalizedCategory("catRoleData")]
		public string DisplayName
		{
			get
			{
				// Falls back to Name only when no display name was sent; an empty display name is
				// still returned as is.
				if(_wmr.displayName != null)
					return _wmr.displayName;
				else
					return this.Name;
			}
		}

		[GlobalizedCategory("catRoleData")]
		[Browsable(true)]
		[ReadOnly(true)]
		public string Description
		{
			get { return _wmr.description; }
		}

		[GlobalizedCategory("catRoleData")]
		[Browsable(false)]
		[ReadOnly(false)]
		public ArrayList ApplicationContexts
		{
			get 
			{ 
				// Built fresh on each call and empty if the record has none, so edits to it never
				// reach the role.
				ArrayList a = new ArrayList();
				if(_wmr.applicationContexts != null)
					a.AddRange(_wmr.applicationContexts);

				return a; 
			}
		}

		[GlobalizedCategory("catRoleData")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("Is this role defined by the system")]
		public bool IsSystemDefined
		{
			get { return _wmr.systemDefined; }
		}

		[GlobalizedCategory("catRoleData")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The formatted display string for the Role")]
		public string FormattedDisplay
		{
			get
			{
				// The asterisk marks system-defined roles: a display name of "Admins" with
				// systemDefined true gives "Admins*".
				string sys = _wmr.systemDefined ? "*" : "";

				return String.Format("{0}{1}", this.DisplayName, sys);
			}
		}

		[GlobalizedCategory("catRoleData")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The base Role data")]
		public WmRole WMR
		{
			get { return _wmr; }
			set { _wmr = value; }
		}

		public override string  ToString()
		{
 			return FormattedDisplay;
		}

		/// <summary>
		/// Kept only in the wrapper; it is not part of WmRole, so Serialize does not write it.
		/// </summary>
		public int SelectedItemCount
		{
			get { return _selectedItemCount; }
			set { _selectedItemCount = value; }
		}

		static XmlSerializer _serializer = null;
		private static XmlSerializer Serializer()
		{
			if(_serializer == null)
				_serializer = new XmlSerializer(typeof(WmRole));

			return _serializer;
		}

		public void Serialize(XmlTextWriter writer)
		{
			try
			{
				XmlSerializer s = CRole.Serializer();
				s.Serialize(writer, _wmr);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("CRole.Serialize", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				// Rethrows after logging, so the failed write reaches the caller with its original
				// stack trace.
				throw;
			}
		}

		public void Deserialize(XmlTextReader reader)
		{
			XmlSerializer s = CRole.Serializer();
			_wmr = (WmRole) s.Deserialize(reader);
		}
	}

	public class CGroup : GlobalizedObject
	{
		/// <summary>
		/// Stays null after the parameterless constructor, and WMG has no setter, so only
		/// Deserialize can supply the record for an object built that way.
		/// </summary>
		private WmGroup _wmg;

		/// <summary>
		/// The default flag and both counters belong to the wrapper alone; Serialize writes only
		/// the WmGroup, so they do not survive a round trip.
		/// </summary>
		bool	_isDefaultGroup = false;
		int		_selectedItemCount		= 0;
		int		_selectedDefaultGroupCount = 0;

		/// <summary>
		/// The Construtor for CGroup
		/// </summary>
		public CGroup()
		{

		}

		public CGroup(WmGroup wmg)
		{
			this._wmg = wmg;
			if(_wmg.groupName == null)
				_wmg.groupName = "";
		}

		public CGroup(XmlNode gNode)
		{
			_wmg = new WmGroup();
			Constants.LoadObjectAsXML(gNode, _wmg);
		}

		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The name of the Group")]
		[GlobalizedCategory("catGroupData")]
		public string Name
		{
			get { return _wmg.groupName; }
		}

		[GlobalizedCategory("catGroupData")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("Is this group defined by the system")]
		public bool IsSystemDefined
		{
			get { return _wmg.systemDefined; }
		}

		[GlobalizedCategory("catGroupData")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("Is this the DefaultGroup")]
		public bool IsDefaultGroup
		{
			get { return _isDefaultGroup; }
			set { _isDefaultGroup = value; }
		}

		[Category("Group Data")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The formatted display string for the Group")]
		public string FormattedDisplay
		{
			get
			{
				// The suffixes follow a fixed order: a system-defined default group "Staff" gives
				// "Staff* - Default Group", while a plain group shows just its name.
				string sys = _wmg.systemDefined ? "*" : "";
				string def = _isDefaultGroup ? " - Default Group" : "";

				return String.Format("{0}{1}{2}", _wmg.groupName, sys, def);
			}
		}

		[Category("Group Data")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The base group data")]
		public WmGroup WMG
		{
			get { return _wmg; }
		}

		public override string  ToString()
		{
 			return FormattedDisplay;
		}

		public int SelectedItemCount
		{
			get { return _selectedItemCount; }
			set { _selectedItemCount = value; }
		}

		public int SelectedDefaultGroupCount
		{
			get { return _selectedDefaultGroupCount; }
			set { _selectedDefaultGroupCount = value; }
		}

		static XmlSerializer _serializer = null;
		private static XmlSerializer Serializer()
		{
			if(_serializer == null)
				_serializer = new XmlSerializer(typeof(WmGroup));

			return _serializer;
		}

		/// <summary>
		/// Errors are logged and rethrown.
		/// </summary>
		public void Serialize(XmlTextWriter writer)
		{
			try
			{
				XmlSerializer s = CGroup.Serializer();
				s.Serialize(writer, _wmg);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("CGroup.Serialize", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				throw;
			}
		}

		public void Deserialize(XmlTextReader reader)
		{
			XmlSerializer s = CGroup.Serializer();
			// Replaces only the record; the default flag and the counters keep their current
			// values.
			_wmg = (WmGroup) s.Deserialize(reader);
		}
	}
}
