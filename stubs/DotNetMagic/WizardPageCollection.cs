// Stand-in for the third-party wizard library Crownwood.DotNetMagic (no package registry serves
// it). Only the members the import wizard (src/wizImport.cs) uses are written here.
namespace Crownwood.DotNetMagic.Controls
{
	using System.Collections;

	/// <summary>
	/// The ordered pages of a WizardControl. Adding a page hands it to the wizard.
	/// </summary>
	public class WizardPageCollection
	{
		#region Fields
		private ArrayList _pages = new ArrayList();
		private WizardControl _owner;
		#endregion

		#region Construction
		internal WizardPageCollection(WizardControl owner)
		{
			_owner = owner;
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Appends the pages in order.
		/// </summary>
		public void AddRange(WizardPage[] pages)
		{
			foreach (WizardPage page in pages)
			{
				_pages.Add(page);
				_owner.PageAdded(page);
			}
		}

		public WizardPage this[int index]
		{
			get { return (WizardPage)_pages[index]; }
		}

		public int Count
		{
			get { return _pages.Count; }
		}
		#endregion

		#region Internal Members
		/// <summary>
		/// Position of the page, or -1 when it is not in the collection.
		/// </summary>
		internal int IndexOf(WizardPage page)
		{
			return _pages.IndexOf(page);
		}
		#endregion
	}
}
