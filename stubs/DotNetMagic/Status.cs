// Stand-in for the third-party wizard library Crownwood.DotNetMagic (no package registry serves
// it). Only the members the import wizard (src/wizImport.cs) uses are written here.
namespace Crownwood.DotNetMagic.Controls
{
	/// <summary>
	/// State of a wizard button.
	/// </summary>
	public enum Status
	{
		/// <summary>
		/// The natural state: Back is enabled except on the first page, Next except on the last
		/// page, and Finish only on the last page.
		/// </summary>
		Default,
		/// <summary>
		/// Always enabled.
		/// </summary>
		Yes,
		/// <summary>
		/// Always disabled.
		/// </summary>
		No
	}
}
