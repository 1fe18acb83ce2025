using System;
using System.Data;

using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Raised by CInstance (InstanceColumnChange) when an edited row is to be written to the server:
	/// the instance, the item of that row (already holding the new values) and its row number.
	/// DCCArgs is the cell change when one cell was edited with AutoSave on, null for a row saved
	/// by SaveChanges.
	/// </summary>
	public class CInstanceColumnChangeEventArgs : EventArgs
	{
		private CInstance _instance;
		private DataColumnChangeEventArgs _dccArgs;
		private WmInstanceItem _instanceItem;
		private int _rowNum;

		public CInstanceColumnChangeEventArgs(CInstance instance, DataColumnChangeEventArgs dccArgs, WmInstanceItem instanceItem, int rowNum)
		{
			_instance = instance;
			_dccArgs = dccArgs;
			_instanceItem = instanceItem;
			_rowNum = rowNum;
		}

		public CInstance Instance
		{
			get { return _instance; }
		}

		public DataColumnChangeEventArgs DCCArgs
		{
			get { return _dccArgs; }
		}

		public WmInstanceItem InstanceItem
		{
			get { return _instanceItem; }
		}

		public int RowNum
		{
			get { return _rowNum; }
		}
	}
}
