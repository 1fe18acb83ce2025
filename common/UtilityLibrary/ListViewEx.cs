using System.Windows.Forms;

namespace IxveMex.UtilityLibrary.WinControls
{
	/// <summary>
	/// A ListView that is filled in the background: while DataLoading is true the list is
	/// being loaded and shows a wait cursor.
	/// </summary>
	public class ListViewEx : ListView
	{
		private bool _dataLoading = false;

		public ListViewEx()
		{
		}

		public bool DataLoading
		{
			get { return _dataLoading; }
			set
			{
				_dataLoading = value;
				if( this.IsHandleCreated && this.InvokeRequired )
				{
					this.BeginInvoke( new MethodInvoker( ShowLoadingState ) );
				}
				else
				{
					ShowLoadingState();
				}
			}
		}

		private void ShowLoadingState()
		{
			this.UseWaitCursor = _dataLoading;
		}
	}
}
