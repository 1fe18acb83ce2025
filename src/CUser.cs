/*
 * Wraps the directory web-service user records in classes that a property grid can show. CUser
 * holds a WmUser together with its nested WmInetUser, and CLDAPUser holds a bare WmInetUser. Their
 * constructors replace null string fields with empty strings, except where a record is loaded from
 * XML. Attributes on each property set its grid category, visibility and editability. CUser can
 * also write and read its WmUser as XML through one XmlSerializer shared by all instances.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

using IxveMex.syvoVex.Editors_v4.WebServices.WmLdapApi;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Two identities live side by side: ProspectID and Name read WmUser.userId, while UserID reads
	/// the nested inetUser.userId.
	/// </summary>
	public class CUser : UserBase
	{
		private WmUser _wmu;

		int _userCount = 0;

		/// <summary>
		/// Creates both records and blanks every string, so readers such as FormattedDisplay do not
		/// meet null on a new user.
		/// </summary>
		public CUser() : base()
		{
			_wmu = new WmUser();
			_wmu.inetUser = new WmInetUser();

			_wmu.userId					= "";
			_wmu.inetUser.userId		= "";
			_wmu.inetUser.emailAddress	= "";
			_wmu.inetUser.firstName		= "";
			_wmu.inetUser.lastName		= "";
			_wmu.inetUser.password		= "";
		}

		/// <summary>
		/// Runs the default constructor first, so the inet user already exists when UserID and PWD
		/// write into it.
		/// </summary>
		public CUser(string uid, string pwd) : this()
		{
			this.UserID		= uid;
			this.PWD		= pwd;
		}

		public CUser(WmUser wmu)
		{
			// Adopts the caller's WmUser itself rather than a copy, so later changes made through
			// this CUser show in the caller's object too.
			_wmu = wmu;
			if(_wmu.userId == null)
				_wmu.userId = "";
			if(_wmu.inetUser == null)
				_wmu.inetUser = new WmInetUser();
			if(_wmu.inetUser.userId == null)
				_wmu.inetUser.userId = "";
			if(_wmu.inetUser.emailAddress == null)
				_wmu.inetUser.emailAddress = "";
			if(_wmu.inetUser.firstName == null)
				_wmu.inetUser.firstName = "";
			if(_wmu.inetUser.lastName == null)
				_wmu.inetUser.lastName = "";
			if(_wmu.inetUser.password == null)
				_wmu.inetUser.password = "";
		}

		/// <summary>
		/// Chains to the default constructor so that inetUser exists and its strings start empty
		/// before the node is read.
		/// </summary>
		public CUser(XmlNode uNode) : this()
		{
			XmlNodeList nl = uNode.SelectNodes("UserID");
			// Only the first UserID child is used; with no such child the prospect ID stays empty.
			if(nl.Count > 0)
				_wmu.userId = nl[0].InnerText;

			// The same node is passed on with the inet user as the target object.
			Constants.LoadObjectAsXML(uNode, _wmu.inetUser);
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[GlobalizedCategory("catUserData")]
		[Description("The Prospect ID of the user")]
		public string ProspectID
		{
			get { return _wmu.userId; }
			set { _wmu.userId = value; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[Description("The Prospect UserID for the user")]
		[ReadOnly(true)]
		public string Name
		{
			get { return this.ProspectID; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The last name of the user")]
		public string LastName
		{
			get { return _wmu.inetUser.lastName; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The first name of the user")]
		public string FirstName
		{
			get { return _wmu.inetUser.firstName; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The email address of the user")]
		public string Email
		{
			get { return _wmu.inetUser.emailAddress; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[Description("The system userid for the user")]
		[ReadOnly(true)]
		public override string UserID
		{
			get { return _wmu.inetUser.userId; }
			set { _wmu.inetUser.userId = value; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The password of the user")]
		public override string PWD
		{
			get { return _wmu.inetUser.password; }
			set { _wmu.inetUser.password = value; }
		}

		[Browsable(true)]
		[Description("Is the user an LDAP administrator")]
		[GlobalizedCategory("catUserData")]
		[ReadOnly(true)]
		public bool IsLDAPAdmin
		{
			get { return _wmu.inetUser.adminUser; }
			set { _wmu.inetUser.adminUser = value; }
		}

		[Browsable(false)]
		[GlobalizedCategory("catUserData")]
		[ReadOnly(true)]
		[Description("The password of the user")]
		public string FormattedDisplay
		{
			get
			{
				// For userId "p1", last name "Doe" and first name "Jo", this gives "p1 (Doe, Jo)";
				// empty names leave their slots blank, as in "p1 (, )".
				return string.Format("{0} ({1}, {2})", _wmu.userId, _wmu.inetUser.lastName, _wmu.inetUser.firstName);
			}
		}

		[Browsable(false)]
		[ReadOnly(true)]
		[GlobalizedCategory("catUserData")]
		[Description("The WmUser data")]
		public WmUser WMU
		{
			get { return _wmu; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The inet user data")]
		public WmInetUser WMIU
		{
			get { return _wmu.inetUser; }
			set { _wmu.inetUser = value; }
		}

		public int UserCount
		{
			get { return _userCount; }
			set { _userCount = value; }
		}

		/// <summary>
		/// Shared by every CUser and built on the first Serialize or Deserialize call, because
		/// constructing an XmlSerializer for a type is costly.
		/// </summary>
		static XmlSerializer _serializer = null;
		private static XmlSerializer Serializer()
		{
			if(_serializer == null)
				_serializer = new XmlSerializer(typeof(WmUser));

			return _serializer;
		}

		/// <summary>
		/// Serialization failures are logged and rethrown, so the caller learns that the user was
		/// not written whole.
		/// </summary>
		public void Serialize(XmlTextWriter writer)
		{
			try
			{
				XmlSerializer s = CUser.Serializer();
				s.Serialize(writer, _wmu);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("CUser.Serialize", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				throw;
			}
		}

		public void Deserialize(XmlTextReader reader)
		{
			XmlSerializer s = CUser.Serializer();
			// Replaces the whole WmUser, so anything set earlier is dropped; null fields in the
			// data read are not turned into empty strings as the constructors do.
			_wmu = (WmUser) s.Deserialize(reader);
		}
	}

	[GlobalizedObject("IxveMex.syvoVex.Common.Resources.CUser")]
	public class CLDAPUser : GlobalizedObject
	{
		private WmInetUser _wmiu;

		/// <summary>
		/// Every exposed string starts empty, so display and editing begin from blank values rather
		/// than null.
		/// </summary>
		public CLDAPUser()
		{
			_wmiu = new WmInetUser();
			_wmiu.userId = "";
			_wmiu.emailAddress = "";
			_wmiu.firstName = "";
			_wmiu.lastName = "";
			_wmiu.password = "";
		}

		public CLDAPUser(WmInetUser wmiu)
		{
			// Wraps the caller's object directly and blanks its null strings in place.
			_wmiu = wmiu;
			if(_wmiu.userId == null)
				_wmiu.userId = "";
			if(_wmiu.emailAddress == null)
				_wmiu.emailAddress = "";
			if(_wmiu.firstName == null)
				_wmiu.firstName = "";
			if(_wmiu.lastName == null)
				_wmiu.lastName = "";
			if(_wmiu.password == null)
				_wmiu.password = "";
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(true)]
		[Description("The system userid for the user")]
		public string UserID
		{
			get { return _wmiu.userId; }
			set { _wmiu.userId = value; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Editor(typeof(PasswordEditor), typeof(UITypeEditor))]
		[Description("The password of the user")]
		public string PWD
		{
			// The getter always returns a fixed mask, so the grid never shows the stored password;
			// the setter, reached through PasswordEditor, stores the new value.
			get { return "********"; }
			set { _wmiu.password = value; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Description("The first name of the user")]
		public string FirstName
		{
			get { return _wmiu.firstName; }
			set { _wmiu.firstName = value; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Description("The last name of the user")]
		public string LastName
		{
			get { return _wmiu.lastName; }
			set { _wmiu.lastName = value; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(true)]
		[ReadOnly(false)]
		[Description("The email address of the user")]
		public string Email
		{
			get { return _wmiu.emailAddress; }
			set { _wmiu.emailAddress = value; }
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The password of the user")]
		public string FormattedDisplay
		{
			get
			{
				return string.Format("{0} ({1})", _wmiu.userId, _wmiu.emailAddress);
			}
		}

		[GlobalizedCategory("catUserData")]
		[Browsable(false)]
		[ReadOnly(true)]
		[Description("The inet user data")]
		public WmInetUser WMIU
		{
			get { return _wmiu; }
			set { _wmiu = value; }
		}
	}
}
