using System;
using System.Windows.Forms;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// The window every editor of a plug-in derives from.
	/// </summary>
	public class frmEditor : Form
	{
		public frmEditor()
		{
			this.Icon = Constants.APP_ICON;
			this.StartPosition = FormStartPosition.CenterScreen;
		}
	}
}
