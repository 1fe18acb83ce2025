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

		/// <summary>
		/// Shows a server error in the user's words, titled by the "ServerError" text of the
		/// editor's own table; no error shows nothing.
		/// </summary>
		protected void ShowServerError( Exception ex )
		{
			if( ex == null )
				return;
			MessageBox.Show( this, Constants.GetMessageFromLocalizedError( ex.Message ), Messages.GetString( GetType().Name, "ServerError" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		/// <summary>
		/// Shows the text of the key from the editor's own table as a hint.
		/// </summary>
		protected void ShowHint( string key )
		{
			MessageBox.Show( this, Messages.GetString( GetType().Name, key ), Text, MessageBoxButtons.OK, MessageBoxIcon.Information );
		}
	}
}
