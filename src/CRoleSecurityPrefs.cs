/*
 * Adds a privilege list to a role so a property grid can show and edit it next to the role's own
 * data, using the resources of CRole for labels.
 */
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

namespace IxveMex.syvoVex.Editors_v4
{
    [GlobalizedObject("IxveMex.syvoVex.Common.Resources.CRole")]
    public class CRoleSecurityPrefs : CRole
    {
        private ArrayList _aPriv = new ArrayList();

        /// <summary>
        /// Only the role's WMR reaches the base, so the new object shares that role data, but the
        /// privilege list always starts empty.
        /// </summary>
        public CRoleSecurityPrefs(CRole role) : base(role.WMR)
		{
		}

		[GlobalizedCategory("catRolePrivileges"),
			Browsable(true),
			Description("The Privileges Data"),
			Editor(typeof(PropertyListEditor), typeof(UITypeEditor)),
			TypeConverter(typeof(UserListConverter)),
			ReadOnly(false)]
		public ArrayList Privileges
		{
			get { return _aPriv; }
			set { _aPriv = value; }
		}
    }
}
