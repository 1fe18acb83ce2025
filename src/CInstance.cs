/*
 * Wraps one WmInstanceData and shows it as a DataTable for grid binding. The columns are laid out
 * in schema order: key, local, remote, then unimplemented fields. There is one row per instance
 * item. Edits go back into the item's string arrays by column position. With AutoSave on,
 * dt_ColumnChanged writes each cell as it changes and raises InstanceColumnChange. With it off,
 * edits wait until SaveChanges copies the modified rows back, or RejectChanges discards them.
 * Column index and row index are the only links between table and data, so the column order and
 * the row-to-item order must both hold.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Definition of an Instance. Instances internally track the InstanceSchema and
	/// the actual InstanceData. They allow a two stage update/rollback capability
	/// when AutoSave is switched off.
	/// 
	/// They are expected to be used as the DataSource for DataGrids.
	/// </summary>
	public class CInstance : CBaseDataAPI
	{
		/// <summary>
		/// Built lazily by Serializer() and shared by every instance, so the attribute overrides
		/// are set up once.
		/// </summary>
		private static XmlSerializer _serializer = null;
		public delegate void InstanceColumnChangeHandler(object sender, CInstanceColumnChangeEventArgs e);
		public event InstanceColumnChangeHandler InstanceColumnChange;

		/// <summary>
		/// The source data. FillDataTable builds the table from it, and edits are written back into
		/// its instanceItems.
		/// </summary>
		private WmInstanceData _wmInstanceData = null;
		
		private System.Data.DataTable _dataTable = null;
		/// <summary>
		/// True means each cell edit reaches the data at once; false keeps edits pending in the
		/// table.
		/// </summary>
		private bool _autoSave = true;

		public CInstance() : base()
		{
			_className = GetType().Name;
		}

		public CInstance(WmInstanceData InstanceData) : base()
		{
			_className = GetType().Name;
			// The table is built at once from the supplied data. The parameterless constructor
			// leaves _dataTable null until Deserialize builds it.
			_wmInstanceData = InstanceData;
			FillDataTable();
		}

		/// <summary>
		/// Unhooks the ColumnChanged handler before disposing, so the old table can no longer write
		/// into the data; Deserialize calls this before it rebuilds.
		/// </summary>
		public void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(_dataTable != null)
				{
					_dataTable.ColumnChanged -= new DataColumnChangeEventHandler(dt_ColumnChanged);
					_dataTable.Clear();
					_dataTable.Dispose();
					_dataTable = null;
				}
			}
		}

		public bool AutoSave
		{
			get { return _autoSave; }
			set
			{
				// Pending work is settled under the old mode before switching; SaveChanges copies
				// modified rows back only when AutoSave was off.
				SaveChanges();
				_autoSave = value;
			}
		}

		public WmInstanceData InstanceData
		{
			get { return _wmInstanceData; }
		}

		public string EntityName
		{
			get
			{
				// Returns an empty string when the data, schema or entity is missing.
				string name = "";
				if(_wmInstanceData != null && _wmInstanceData.instanceSchema != null &&
					_wmInstanceData.instanceSchema.entity != null)
					name = _wmInstanceData.instanceSchema.entity.entityName;
				return name;
			}
		}

		public System.Data.DataTable GetTable
		{
			get { return _dataTable; }
		}

		#region BindingSource
		private void FillDataTable()
		{
			// Without a schema no table is built, and _dataTable keeps its previous value, which
			// may be null.
			if(_wmInstanceData.instanceSchema == null)
			{
				return;
			}
			if(_dataTable == null)
				_dataTable = new System.Data.DataTable(this.EntityName);

			// The handler stays detached while the table is cleared and loaded, and is attached
			// again only at the end.
			_dataTable.ColumnChanged -= new DataColumnChangeEventHandler(dt_ColumnChanged);
			_dataTable.Clear();

			//Add the columns
			int nKeys = 0;
			// These counts give each row's width and the boundaries between the key, local and
			// remote slices that SetInstanceValue and the Is* checks use.
			int nLocals = 0;
			int nRemotes = 0;
			if(_wmInstanceData.instanceSchema.keyFields != null)
			{
				nKeys = _wmInstanceData.instanceSchema.keyFields.Length;
				foreach(WmCommonField fld in _wmInstanceData.instanceSchema.keyFields)
				{
					try
					{
						// Schema type "Integer" maps to Int32, "Float" to Single, and anything
						// else to String; a failed Add, such as a duplicate name, is logged and
						// that column is skipped.
						if(fld.dataType == "Integer")
							_dataTable.Columns.Add(fld.fieldName, typeof(System.Int32));
						else if(fld.dataType == "Float")
							_dataTable.Columns.Add(fld.fieldName, typeof(System.Single));
						else
							_dataTable.Columns.Add(fld.fieldName, typeof(System.String));
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("CInstance(FillDataTable - Add Key columns)", ex.Message, syvoVex.Common.CDiagnostics.DiagnosticLevel.Errors);
					}
				}
			}
			if(_wmInstanceData.instanceSchema.localFields != null)
			{
				nLocals = _wmInstanceData.instanceSchema.localFields.Length;
				foreach(WmCommonField fld in _wmInstanceData.instanceSchema.localFields)
				{
					try
					{
						if(fld.dataType == "Integer")
							_dataTable.Columns.Add(fld.fieldName, typeof(System.Int32));
						else if(fld.dataType == "Float")
							_dataTable.Columns.Add(fld.fieldName, typeof(System.Single));
						else
							_dataTable.Columns.Add(fld.fieldName, typeof(System.String));
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("CInstance(FillDataTable - Add Local columns)", ex.Message, syvoVex.Common.CDiagnostics.DiagnosticLevel.Errors);
					}
				}
			}
			if(_wmInstanceData.instanceSchema.remoteFields != null)
			{
				nRemotes = _wmInstanceData.instanceSchema.remoteFields.Length;
				foreach(WmCommonField fld in _wmInstanceData.instanceSchema.remoteFields)
				{
					try
					{
						// Remote columns are string typed and read-only, so a bound grid cannot
						// edit them.
						DataColumn dtcol = _dataTable.Columns.Add(fld.fieldName);
						dtcol.ReadOnly = true;
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("CInstance(FillDataTable - Add remote columns)", ex.Message, syvoVex.Common.CDiagnostics.DiagnosticLevel.Errors);
					}
				}
			}
			if(_wmInstanceData.instanceSchema.unimplementedFields != null)
			{
				foreach(WmCommonField fld in _wmInstanceData.instanceSchema.unimplementedFields)
				{
					try
					{
						// Unimplemented columns are not counted in the row width, so their cells
						// are left empty in every row.
						DataColumn dtcol = _dataTable.Columns.Add(fld.fieldName);
						dtcol.ReadOnly = true;
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("CInstance(FillDataTable - Add UnImplemented columns)", ex.Message, syvoVex.Common.CDiagnostics.DiagnosticLevel.Errors);
					}
				}
			}

			//Add the instance items
			if(_wmInstanceData.instanceItems != null)
			{
				foreach(WmInstanceItem item in _wmInstanceData.instanceItems)
				{
					// With 2 keys, 3 locals and 1 remote, each row holds 6 values: indices 0-1 are
					// keys, 2-4 locals and 5 the remote value.
					object[] rowVals = new object[nKeys + nLocals + nRemotes];
					int nIdx = 0;

					if(item.keyData != null && item.keyData.Length > 0)
					{
						for(int n = 0; n < nKeys; n++)
							rowVals[nIdx++] = item.keyData[n];
					}

					if(item.localData != null && item.localData.Length > 0)
					{
						for(int n = 0; n < nLocals; n++)
							rowVals[nIdx++] = item.localData[n];
					}

					if(item.remoteData != null && item.remoteData.Length > 0)
					{
						for(int n = 0; n < nRemotes; n++)
							rowVals[nIdx++] = item.remoteData[n];
					}

					_dataTable.Rows.Add(rowVals);
				}
				// Marks the loaded rows as Unchanged, so HasChanges is false right after a load.
				_dataTable.AcceptChanges();
			}
			if(_dataTable != null)
				_dataTable.ColumnChanged += new DataColumnChangeEventHandler(dt_ColumnChanged);
			return;
		}

		/// <summary>
		/// Assumes key columns come first in the table, as FillDataTable lays them out.
		/// </summary>
		public bool IsKey(DataColumn Column)
		{
			int ColNum = Column.Table.Columns.IndexOf(Column);
			int nKeys = _wmInstanceData.instanceSchema.keyFields.Length;
			return ColNum < nKeys;
		}

		public bool IsMutable(DataColumn Column)
		{
			int ColNum = Column.Table.Columns.IndexOf(Column);
			int nKeys = _wmInstanceData.instanceSchema.keyFields.Length;
			int nLocals = _wmInstanceData.instanceSchema.localFields.Length;
			return ColNum < (nKeys + nLocals) && !IsKey(Column);
		}

		/// <summary>
		/// With 2 keys, 3 locals and 1 remote, only column 5 is UnMutable; unimplemented columns at
		/// index 6 and up are false for all three checks.
		/// </summary>
		public bool IsUnMutable(DataColumn Column)
		{
			int ColNum = Column.Table.Columns.IndexOf(Column);
			int nKeys = _wmInstanceData.instanceSchema.keyFields.Length;
			int nLocals = _wmInstanceData.instanceSchema.localFields.Length;
			int nRemotes = _wmInstanceData.instanceSchema.remoteFields.Length;
			return ColNum < (nKeys + nLocals + nRemotes) && !IsMutable(Column);
		}

		public bool HasChanges
		{
			get
			{
				// GetChanges returns null when no row is added, modified or deleted.
				DataTable changes = _dataTable.GetChanges();
				if(changes != null && changes.Rows.Count > 0)
				{
					return true;
				}
				return false;
			}
		}

		public void SaveChanges()
		{
			// Without a table (parameterless constructor, nothing loaded) there is nothing to save.
			if(_dataTable == null)
			{
				return;
			}
			// With AutoSave on, each edit has already been written by dt_ColumnChanged, so only
			// the row states need accepting.
			if(AutoSave)
			{
				_dataTable.AcceptChanges();
				return;
			}
			
			// A row's position is used as its index into instanceItems, matching the order
			// FillDataTable added them.
			for(int row = 0; row < _dataTable.Rows.Count; row++)
			{
				System.Data.DataRow dr = _dataTable.Rows[row];
				if(dr.RowState == DataRowState.Modified)
				{
					WmInstanceItem item = _wmInstanceData.instanceItems[row];
					for(int col = 0; col < _dataTable.Columns.Count; col++)
					{
						// Every column of a modified row is copied as a string; SetInstanceValue
						// ignores positions past the remote slice.
						CInstance.SetInstanceValue(item, col, dr[col].ToString());
					}
					try
					{
						if(InstanceColumnChange != null)
						{
							CInstanceColumnChangeEventArgs ev = new CInstanceColumnChangeEventArgs(this, null, item, row);
							InstanceColumnChange(this, ev);
							// A row is accepted only when a handler is attached and returns
							// without throwing; otherwise it stays Modified and the next
							// SaveChanges tries it again.
							dr.AcceptChanges();
						}
					}
					catch(Exception ex)
					{
						// A handler failure is reported through OnDataChangeError, and the loop
						// goes on with the remaining rows.
						CDataChangeErrorEventArgs errorArgs = new CDataChangeErrorEventArgs("Instance:SaveChanges", ex);
						OnDataChangeError(this, errorArgs);
					}
				}
			}
		}

		public void RejectChanges()
		{
			_dataTable.RejectChanges();
		}

		private void dt_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			CDiagnostics.WriteLine("dt_ColumnChanged",
				String.Format("{0} Value: {1}   Row:{2}", e.Column.ColumnName, e.ProposedValue, e.Row[0].ToString()),
				syvoVex.Common.CDiagnostics.DiagnosticLevel.Details);
			if(AutoSave)
			{
				int row = 0;
				DataTable lookUpTable = e.Row.Table;
				// Finds the row's position by a linear scan, which also serves as its index into
				// instanceItems.
				for(row = 0; row < lookUpTable.Rows.Count; row++)
				{
					if(lookUpTable.Rows[row].Equals(e.Row))
						break;
				}
				WmInstanceItem Item = _wmInstanceData.instanceItems[row];
				int ColNum = e.Column.Table.Columns.IndexOf(e.Column);
				// The value before this change: ColumnChanged comes after the change, inside the edit
				string oldValue = e.Row[e.Column, DataRowVersion.Current].ToString();
				try
				{
					// The item is updated before the handler runs, so the handler sees the new
					// value in the item.
					CInstance.SetInstanceValue(Item, ColNum, e.ProposedValue.ToString());
					if(InstanceColumnChange != null)
					{
						CInstanceColumnChangeEventArgs ev = new CInstanceColumnChangeEventArgs(this, e, Item, row);
						InstanceColumnChange(this, ev);
					}
				}
				catch(Exception ex)
				{
					CDataChangeErrorEventArgs errorArgs = new CDataChangeErrorEventArgs("dt_ColumnChanged", ex);
					OnDataChangeError(this, errorArgs);
					// On failure both the cell's proposed value and the item are set back to the
					// value before the edit.
					e.ProposedValue = oldValue;
					CInstance.SetInstanceValue(Item, ColNum, oldValue);
				}
			}
		}
		#endregion BindingSource

		private static void SetInstanceValue(WmInstanceItem Item, int ColNum, string NewValue)
		{
			// The slice sizes come from the item's own arrays. For example, with 2 keys and 3
			// locals, ColNum 4 writes localData[2].
			int nKeys = Item.keyData.Length;
			int nLocals = Item.localData.Length;
			int nRemotes = Item.remoteData.Length;
				
			if(ColNum < nKeys)
				Item.keyData[ColNum] = NewValue;
			else if(ColNum < nKeys + nLocals)
				Item.localData[ColNum-nKeys] = NewValue;
			else if(ColNum < nKeys + nLocals + nRemotes)
				Item.remoteData[ColNum-nKeys-nLocals] = NewValue;
		}

		#region Serialization
		/// <summary>
		/// The overrides let each of the four field arrays in WmInstanceSchema hold both
		/// WmEnterpriseField and WmCommonField elements. The serializer is cached because each
		/// XmlSerializer built with overrides generates a new assembly.
		/// </summary>
		private static XmlSerializer Serializer()
		{
			if(_serializer == null)
			{
				XmlAttributes xmlAttrs = null;
				XmlAttributeOverrides xmlOverrides = new XmlAttributeOverrides();
				Constants.SetXmlElementOverride(xmlOverrides, typeof(WmInstanceSchema), "entity", typeof(WmEnterpriseEntity), null);
				xmlAttrs = new XmlAttributes();
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmEnterpriseField)));
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmCommonField)));
				xmlOverrides.Add(typeof(WmInstanceSchema), "keyFields", xmlAttrs);
				xmlAttrs = new XmlAttributes();
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmEnterpriseField)));
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmCommonField)));
				xmlOverrides.Add(typeof(WmInstanceSchema), "localFields", xmlAttrs);
				xmlAttrs = new XmlAttributes();
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmEnterpriseField)));
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmCommonField)));
				xmlOverrides.Add(typeof(WmInstanceSchema), "remoteFields", xmlAttrs);
				xmlAttrs = new XmlAttributes();
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmEnterpriseField)));
				xmlAttrs.XmlArrayItems.Add(new XmlArrayItemAttribute(typeof(WmCommonField)));
				xmlOverrides.Add(typeof(WmInstanceSchema), "unimplementedFields", xmlAttrs);
				_serializer = new XmlSerializer(typeof(WmInstanceData),
							xmlOverrides);
			}
			return _serializer;
		}

		public void Serialize(System.Xml.XmlTextWriter writer)
		{
			try
			{
				XmlSerializer serializer = Serializer();
				// Errors are logged and passed on, so the caller learns of a partial write.
				serializer.Serialize(writer, _wmInstanceData);
			}
			catch(Exception e)
			{
				CDiagnostics.WriteLine("CInstance.Serialize", e.Message, syvoVex.Common.CDiagnostics.DiagnosticLevel.Errors);
				throw;
			}
		}

		/// <summary>
		/// Replaces the data and builds a new table from it (the old one is released), and like
		/// Serialize it lets exceptions propagate.
		/// </summary>
		public void Deserialize(System.Xml.XmlTextReader reader)
		{
			XmlSerializer serializer = Serializer();
			_wmInstanceData = (WmInstanceData) serializer.Deserialize(reader);
			// The old table is released first, so FillDataTable creates a fresh one shaped by the
			// new schema instead of adding columns onto the old one.
			Dispose(true);
			FillDataTable();
		}
		#endregion Serialization
	}
}
