namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// The user who logs on to a server: an id and a password. Its PropertyGrid texts are
	/// localized through GlobalizedObject.
	/// </summary>
	public abstract class UserBase : GlobalizedObject
	{
		protected UserBase()
		{
		}

		public abstract string UserID { get; set; }

		public abstract string PWD { get; set; }
	}
}
