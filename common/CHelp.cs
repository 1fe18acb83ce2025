namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Context help of the editors.
	/// </summary>
	public class CHelp
	{
		private static string _helpURL = "";

		/// <summary>
		/// Base address of the help pages; "" when no server is connected.
		/// </summary>
		public static string HelpURL
		{
			get { return _helpURL; }
			set { _helpURL = value == null ? "" : value; }
		}
	}
}
