/*
 * Wraps a user with that user's security data on one server for a property grid, with editable
 * privilege and group lists and a default group. The constructor fetches the per-server user data
 * through the eServer's security data. Setting DefaultGroup maps the chosen display string back to
 * a group in UserGroups and sends the change to the server at once.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
    [GlobalizedObject("IxveMex.syvoVex.Common.Resources.CUser")]
    public class CUserSecurityPrefs : CUser
	{
		CEServer _server = null;
		private ArrayList _aGroups = new ArrayList();
		private ArrayList _aPriv = new ArrayList();
		private CGroup _defaultGroup = null;

		private WmUserData _wmud = null;
		CWmServer _cwms = null;
		public CUserSecurityPrefs(CUser user, CEServer server, CWmServer wmServer) : base(user.WMU)
		{
			_server = server;
			_cwms = wmServer;
			// _wmud is this user's record on the given server, and DefaultGroup reads and writes
			// its defaultGroup field directly.
			_wmud = server.SecurityData.GetUserDataByServer(user, wmServer.WMS);
		}


		#region Public Properties


		[GlobalizedCategory("catUserPrivileges"),
			Browsable(true),
			Description("The Privileges Data"),
			Editor(typeof(PropertyListEditor), typeof(UITypeEditor)),
			TypeConverter(typeof(UserListConverter)),
			ReadOnly(false)]
		public ArrayList UserPrivileges
		{
			get { return _aPriv; }
			set { _aPriv = value; }
		}


		[GlobalizedCategory("catUserGroups"),
		Browsable(true),
		Description("The Groups Data"),
		Editor(typeof(PropertyListEditor), typeof(UITypeEditor)),
		TypeConverter(typeof(UserListConverter)),
		ReadOnly(false)]
		public ArrayList UserGroups
		{
			get { return _aGroups; }
			set { _aGroups = value; }
		}

		[GlobalizedCategory("catUserGroups"),
		Browsable(true),
		Description("The Groups Data"),
		Editor(typeof(DefaultGroupEditor), typeof(UITypeEditor)),
		ReadOnly(false)]
		public string DefaultGroup
		{
			get { return _wmud.defaultGroup; }
			set
			{
				try
				{
					// The value arrives as display text, so it is matched on FormattedDisplay and
					// the first match wins; with no match, _defaultGroup keeps whatever group it
					// held before.
					foreach (CGroup group in _aGroups)
					{
						if (group.FormattedDisplay == value)
						{
							_wmud.defaultGroup = group.Name;
							_defaultGroup = group;
							break;
						}
					}

					// The update sends _defaultGroup, so UserGroups must already hold the groups
					// before DefaultGroup is set.
					_server.SecurityData.UpdateDefaultGroup(this.WMU, _cwms.WMS, _defaultGroup.WMG);
				}
				catch (Exception e)
				{
					MessageBox.Show(e.Message);
				}
			}
		}
		#endregion
	}
}
