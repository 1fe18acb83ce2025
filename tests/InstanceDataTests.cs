using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using IxveMex.syvoVex.Common;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J7: instance data, through frmEntityDataEditor as the host opens it and EnterpriseData and
	/// CInstance as the form uses them. The seed's Router instances: keys siteName and routerName,
	/// local owner, location and rackUnit, remote vendor and model, unimplemented osVersion.
	/// </summary>
	public class InstanceDataTests
	{
		[Fact]
		public void ValueChangedInTheGridIsOnTheServerAndShowsAfterReopen()
		{
			using( StandIn standIn = StandIn.LogOn() )
			using( Dialogs dialogs = Dialogs.AnswerMessageBoxes() )
			{
				frmEntityDataEditor form = Open( standIn );
				Edit( form, "RouterA", "owner", "Core team" );
				form.Close();
				Assert.Equal( "Core team", OnServer( standIn, "RouterA", "owner" ) );

				form = Open( standIn );
				Assert.Equal( "Core team", Cell( form, "RouterA", "owner" ).Value );
				form.Close();
				Assert.Empty( dialogs.Seen );
			}
		}

		[Fact]
		public void KeyAndLocalColumnsAreEditableAndTyped()
		{
			// the seed's Router has the local field rackUnit of type Integer
			using( StandIn standIn = StandIn.LogOn() )
			using( Dialogs dialogs = Dialogs.AnswerMessageBoxes() )
			{
				DataTable table = standIn.CEServer.Data.GetInstances( "Router" ).GetTable;
				Assert.Equal( new[] { "siteName", "routerName", "owner", "location", "rackUnit", "vendor", "model", "osVersion" },
					table.Columns.Cast<DataColumn>().Select( c => c.ColumnName ) );
				Assert.Equal( new[] { false, false, false, false, false, true, true, true },
					table.Columns.Cast<DataColumn>().Select( c => c.ReadOnly ) );
				Assert.Equal( typeof( int ), table.Columns["rackUnit"].DataType );

				DataRow routerA = table.Select( "routerName = 'RouterA'" )[0];
				Assert.Equal( 1, routerA["rackUnit"] );
				Assert.Equal( "Bolt", routerA["vendor"] );
				Assert.Equal( DBNull.Value, routerA["osVersion"] );

				// the grid refuses text in the typed column, and takes a number
				frmEntityDataEditor form = Open( standIn );
				Edit( form, "RouterA", "rackUnit", "abc" );
				Assert.Single( dialogs.Seen );
				Assert.Equal( "1", OnServer( standIn, "RouterA", "rackUnit" ) );
				Dialogs.Find<DataGridView>( form, "grdInstances" ).CancelEdit();
				Edit( form, "RouterA", "rackUnit", "3" );
				Assert.Equal( "3", OnServer( standIn, "RouterA", "rackUnit" ) );
				form.Close();
			}
		}

		[Fact]
		public void HeldEditsWaitForSaveAndUndoDropsThem()
		{
			using( StandIn standIn = StandIn.LogOn() )
			using( Dialogs dialogs = Dialogs.AnswerMessageBoxes() )
			{
				frmEntityDataEditor form = Open( standIn );
				CheckBox autoSave = Dialogs.Find<CheckBox>( form, "chkAutoSave" );
				autoSave.Checked = false;

				Edit( form, "RouterA", "owner", "Held" );
				Assert.Equal( "Branch IT", OnServer( standIn, "RouterA", "owner" ) );
				Dialogs.Press( form, "btnUndo" );
				Assert.Equal( "Branch IT", Cell( form, "RouterA", "owner" ).Value );

				Edit( form, "RouterA", "owner", "Saved" );
				Dialogs.Press( form, "btnSave" );
				Assert.Equal( "Saved", OnServer( standIn, "RouterA", "owner" ) );

				// switching back to saving at once sends what is still held
				Edit( form, "RouterA", "location", "Closet B" );
				Assert.Equal( "Closet A", OnServer( standIn, "RouterA", "location" ) );
				autoSave.Checked = true;
				Application.DoEvents();
				Assert.Equal( "Closet B", OnServer( standIn, "RouterA", "location" ) );
				form.Close();
				Assert.Empty( dialogs.Seen );
			}
		}

		[Fact]
		public void RefusedChangeKeepsTheErrorAndTheServerValue()
		{
			using( StandIn standIn = StandIn.LogOn() )
			using( Dialogs dialogs = Dialogs.AnswerMessageBoxes() )
			{
				EnterpriseData data = standIn.CEServer.Data;
				frmEntityDataEditor form = Open( standIn );
				CInstance stale = data.GetInstances( "Router" );
				List<CDataChangeErrorEventArgs> errors = new List<CDataChangeErrorEventArgs>();
				stale.DataChangeError += ( sender, e ) => errors.Add( e );
				int row = Array.FindIndex( stale.InstanceData.instanceItems, item => item.keyData[1] == "RouterA" );

				// another administrator removes the local field location: the server refuses items that name it
				CEServer other = standIn.LogOnAgain();
				Assert.True( other.Data.Field_Delete( "Router", "location" ) );
				other.Disconnect();

				// held edits: the row stays changed, and Undo takes it back
				Dialogs.Find<CheckBox>( form, "chkAutoSave" ).Checked = false;
				Edit( form, "RouterA", "owner", "Held" );
				Dialogs.Press( form, "btnSave" );
				Assert.Equal( 1, dialogs.Seen.Count );
				Assert.Equal( "ObjectNotFound", Constants.GetMessageErrorKey( errors[0].ErrorException.Message ) );
				Assert.NotNull( stale.GetTable.GetChanges() );
				Dialogs.Press( form, "btnUndo" );

				// saved at once: the item is set back and the form reads the entity again
				Dialogs.Find<CheckBox>( form, "chkAutoSave" ).Checked = true;
				Edit( form, "RouterA", "owner", "Refused" );
				Assert.Equal( 2, dialogs.Seen.Count );
				Assert.Equal( "ObjectNotFound", Constants.GetMessageErrorKey( errors[1].ErrorException.Message ) );
				Assert.Equal( "Branch IT", stale.InstanceData.instanceItems[row].localData[0] );
				Assert.Equal( "Branch IT", Cell( form, "RouterA", "owner" ).Value );
				Assert.Equal( "Branch IT", OnServer( standIn, "RouterA", "owner" ) );
				form.Close();

				// the import's way: InstanceUpdate answers false and keeps the error, or true
				Assert.False( data.InstanceUpdate( stale, stale.InstanceData.instanceItems[row] ) );
				Assert.Equal( "ObjectNotFound", Constants.GetMessageErrorKey( data.LastServerCallError.Message ) );
				CInstance fresh = data.GetInstances( "Router" );
				fresh.InstanceData.instanceItems[row].localData[0] = "Imported";
				Assert.True( data.InstanceUpdate( fresh, fresh.InstanceData.instanceItems[row] ) );
				Assert.Null( data.LastServerCallError );
				Assert.Equal( "Imported", OnServer( standIn, "RouterA", "owner" ) );
			}
		}

		#region Helpers
		/// <summary>
		/// Opens the editor as the host does and chooses the entity Router.
		/// </summary>
		private static frmEntityDataEditor Open( StandIn standIn )
		{
			frmEntityDataEditor form = Dialogs.Show<frmEntityDataEditor>( standIn.CEServer.frmEntityDataEditor );
			ComboBox entity = Dialogs.Find<ComboBox>( form, "cboEntity" );
			entity.SelectedIndex = entity.FindStringExact( "Router" );
			Application.DoEvents();
			return form;
		}

		private static DataGridViewCell Cell( Form form, string router, string field )
		{
			DataGridView grid = Dialogs.Find<DataGridView>( form, "grdInstances" );
			DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single( r => (string)r.Cells["routerName"].Value == router );
			return row.Cells[field];
		}

		/// <summary>
		/// Types the value into the cell as the user does.
		/// </summary>
		private static void Edit( Form form, string router, string field, string value )
		{
			DataGridView grid = Dialogs.Find<DataGridView>( form, "grdInstances" );
			grid.CurrentCell = Cell( form, router, field );
			Assert.True( grid.BeginEdit( true ) );
			grid.EditingControl.Text = value;
			grid.EndEdit();
			Application.DoEvents();
		}

		/// <summary>
		/// The value of a local field of a router on the server, read through the proxy.
		/// </summary>
		private static string OnServer( StandIn standIn, string router, string field )
		{
			var data = Dialogs.Proxy( standIn ).getInstanceData( standIn.CEServer.Data.GetEntityByName( "Router" ).WmEE );
			int local = Array.FindIndex( data.instanceSchema.localFields, f => f.fieldName == field );
			return data.instanceItems.Single( item => item.keyData[1] == router ).localData[local];
		}
		#endregion
	}
}
