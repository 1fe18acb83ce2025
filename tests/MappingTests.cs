using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using IxveMex.syvoVex.Common;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
using IxveMex.UtilityLibrary.WinControls;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J4 and J5: enterprise entities and fields, module-version groups and mapping, through the
	/// mapping editor (frmEquivMap) as the host opens it.
	/// </summary>
	public class MappingTests
	{
		#region J4 entities and fields
		[Fact]
		public void EntityAndFieldAddedEditedAndDeletedInTheEditorAreSoOnTheServer()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				frmEquivMap form = Dialogs.Show<frmEquivMap>( standIn.CEServer.frmEquivMap );
				TreeView tree = Dialogs.Find<TreeView>( form, "tvEntities" );
				PropertyGrid grid = Dialogs.Find<PropertyGrid>( form, "pgProperties" );
				// the seed's entities, each under its parent
				Assert.Equal( "Router", Node( tree, "Interface" ).Parent.Text );
				Assert.Equal( "Site", Node( tree, "Router" ).Parent.Text );
				Assert.Null( Node( tree, "Site" ).Parent );
				Assert.Null( Node( tree, "Link" ).Parent );

				List<string> messages = new List<string>();
				using( Answer( messages, "Switch", "ports" ) )
				{
					Dialogs.Press( form, "btnAddEntity" );
					Assert.Equal( "Switch", tree.SelectedNode.Text );
					Edit( grid, "DataRetention", 45 );
					Edit( grid, "DataFrequency", Pick( grid, "DataFrequency", CFrequencyData.FromSeconds( 86400 ).ToString() ) );
					Dialogs.Find<CheckBox>( form, "chkDefined" ).Checked = true;

					Dialogs.Press( form, "btnAddField" );
					Assert.Equal( "ports", Dialogs.Find<ListView>( form, "lvFields" ).SelectedItems[0].Text );
					Edit( grid, "Heading1", "Ports" );
					Edit( grid, "DataType", Pick( grid, "DataType", "Float" ) );
					Edit( grid, "Aggregation", Pick( grid, "Aggregation", "AVG" ) );
					// enabled and disabled again: each goes to the server without a message
					Dialogs.Find<CheckBox>( form, "chkFieldEnabled" ).Checked = false;
					Dialogs.Find<CheckBox>( form, "chkFieldEnabled" ).Checked = true;
					Assert.True( Dialogs.Proxy( standIn ).getEnterpriseFields( standIn.CEServer.Data.GetEntities()["Switch"].WmEE ).Single().enabled );
					Dialogs.Find<CheckBox>( form, "chkFieldEnabled" ).Checked = false;
				}
				Assert.Empty( messages );
				// the mapping page, once shown, lists the entity added on the other page
				TabControl tabs = Dialogs.Find<TabControl>( form, "tabMain" );
				tabs.SelectedTab = Dialogs.Find<TabPage>( form, "tpgMapping" );
				Assert.NotNull( Dialogs.Item( Dialogs.Find<ListView>( form, "lvEntityMap" ), "Switch" ) );
				tabs.SelectedIndex = 0;

				CEServer other = standIn.LogOnAgain();
				CWMEnterpriseEntity entity = other.Data.GetEntityByName( "Switch" );
				Assert.Equal( 45, entity.DataRetention );
				Assert.Equal( 86400, entity.WmEE.dataFrequency );
				Assert.True( entity.IsDefined );
				CWMEnterpriseField field = other.Data.GetFieldByName( "Switch", "ports" );
				Assert.Equal( "Ports", field.Heading1 );
				Assert.Equal( "Float", field.DataType );
				Assert.Equal( "AVG", field.Aggregation );
				Assert.True( field.IsDimension );
				Assert.False( field.IsEnabled );
				other.Disconnect();

				WmEnterpriseMappingSessionService proxy = Dialogs.Proxy( standIn );
				Dialogs.Press( form, "btnDeleteField" );
				Assert.Empty( proxy.getEnterpriseFields( entity.WmEE ) );
				Dialogs.Press( form, "btnDeleteEntity" );
				Assert.DoesNotContain( proxy.getEnterpriseEntities(), e => e.entityName == "Switch" );
				Assert.Null( Node( tree, "Switch" ) );
				form.Close();
			}
		}

		/// <summary>
		/// A rename to a name in use (entity and field), a move under the entity's own descendant
		/// and an add of a name in use: each shows its message, and the entity or field keeps
		/// what it had, here and on the server.
		/// </summary>
		[Fact]
		public void RefusedChangesShowTheirMessageAndRollBack()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				frmEquivMap form = Dialogs.Show<frmEquivMap>( standIn.CEServer.frmEquivMap );
				TreeView tree = Dialogs.Find<TreeView>( form, "tvEntities" );
				List<string> messages = new List<string>();
				using( Answer( messages, "Site", "routerName", "Link" ) )
				{
					tree.SelectedNode = Node( tree, "Router" );
					Dialogs.Press( form, "btnRenameEntity" );
					Assert.Equal( "Router", tree.SelectedNode.Text );

					Dialogs.Select( Dialogs.Find<ListView>( form, "lvFields" ), "vendor" );
					Dialogs.Press( form, "btnRenameField" );
					Assert.Equal( "vendor", Dialogs.Find<ListView>( form, "lvFields" ).SelectedItems[0].Text );

					tree.SelectedNode = Node( tree, "Site" );
					ComboBox parent = Dialogs.Find<ComboBox>( form, "cboParent" );
					parent.SelectedItem = "Interface";
					typeof( ComboBox ).GetMethod( "OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( parent, new object[]{ EventArgs.Empty } );
					Assert.Null( Node( tree, "Site" ).Parent );
					Assert.Null( standIn.CEServer.Data.GetEntities()["Site"].Parent );

					Dialogs.Press( form, "btnAddEntity" );
				}
				Assert.Equal( new string[]{
					Constants.GetMessageFromLocalizedError( "DuplicateObject: Entity Site already exists." ),
					Constants.GetMessageFromLocalizedError( "DuplicateObject: Field Router.routerName already exists." ),
					Constants.GetMessageFromLocalizedError( "InvalidValue: Entity Site cannot be its own ancestor." ),
					Messages.GetString( "EnterpriseData", "EntityExists" ) }, messages );

				WmEnterpriseMappingSessionService proxy = Dialogs.Proxy( standIn );
				Assert.Contains( proxy.getEnterpriseFields( standIn.CEServer.Data.GetEntities()["Router"].WmEE ), f => f.fieldName == "vendor" );
				// the entities read again from the server (the cache emptied first): Site has no parent
				Assert.Null( standIn.CEServer.Data.RefreshEntities()["Site"].Parent );
				form.Close();
			}
		}

		/// <summary>
		/// Another client adds and removes entities and changes and removes fields: the editor's
		/// Refresh (RefreshEntities) and the refresh pass (run by GetEntityByName) bring them in.
		/// </summary>
		[Fact]
		public void RefreshPicksUpWhatAnotherClientChanged()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				frmEquivMap form = Dialogs.Show<frmEquivMap>( standIn.CEServer.frmEquivMap );
				TreeView tree = Dialogs.Find<TreeView>( form, "tvEntities" );
				tree.SelectedNode = Node( tree, "Router" );
				CEServer other = standIn.LogOnAgain();

				XmlDocument switchEntity = new XmlDocument();
				switchEntity.LoadXml( "<WmEnterpriseEntity><entityName>Switch</entityName><enabled>true</enabled></WmEnterpriseEntity>" );
				other.Data.GetEntities();
				other.Data.Entity_Add( new CWMEnterpriseEntity( switchEntity.DocumentElement ) );
				Assert.True( other.Data.Entity_Delete( "Link" ) );
				Dialogs.Press( form, "btnRefresh" );
				Assert.NotNull( Node( tree, "Switch" ) );
				Assert.Null( Node( tree, "Link" ) );
				Assert.Equal( "Router", tree.SelectedNode.Text );

				CWMEnterpriseFieldCollection fields = standIn.CEServer.Data.GetFields( "Router" );
				other.Data.GetFieldByName( "Router", "vendor" ).Heading1 = "Maker";
				Assert.True( other.Data.Field_Delete( "Router", "owner" ) );
				other.Data.Entity_Delete( "Switch" );
				standIn.CEServer.Data.GetEntityByName( "Router" );
				Assert.Equal( "Maker", fields["vendor"].Heading1 );
				Assert.False( fields.Contains( "owner" ) );
				Assert.False( standIn.CEServer.Data.GetEntities().Contains( "Switch" ) );
				other.Disconnect();

				// that pass emptied the library tree (Switch went): Router, still shown, is edited
				Edit( Dialogs.Find<PropertyGrid>( form, "pgProperties" ), "DataRetention", 30 );
				Assert.Equal( 30, Dialogs.Proxy( standIn ).getEnterpriseEntities().Single( e => e.entityName == "Router" ).retentionDays );
				form.Close();
			}
		}

		/// <summary>
		/// A key ordinal set on one field goes through ModifyEnterpriseEntityKeys; the server
		/// moves the entity's other key fields, and -1 takes a field out of the key.
		/// </summary>
		[Fact]
		public void KeyOrdinalOfOneFieldMovesTheOtherKeyFields()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				frmEquivMap form = Dialogs.Show<frmEquivMap>( standIn.CEServer.frmEquivMap );
				TreeView tree = Dialogs.Find<TreeView>( form, "tvEntities" );
				ListView fields = Dialogs.Find<ListView>( form, "lvFields" );
				NumericUpDown ordinal = Dialogs.Find<NumericUpDown>( form, "nudKeyOrdinal" );
				tree.SelectedNode = Node( tree, "Router" );

				Dialogs.Select( fields, "vendor" );
				ordinal.Value = 1;
				Dialogs.Press( form, "btnSetKey" );
				Assert.Equal( "2", Dialogs.Item( fields, "routerName" ).SubItems[1].Text );
				Dialogs.Select( fields, "siteName" );
				ordinal.Value = -1;
				Dialogs.Press( form, "btnSetKey" );

				Dictionary<string, int> keys = Dialogs.Proxy( standIn ).getEnterpriseFields( standIn.CEServer.Data.GetEntities()["Router"].WmEE ).ToDictionary( f => f.fieldName, f => f.keyOrdinal );
				Assert.Equal( -1, keys["siteName"] );
				Assert.Equal( 0, keys["vendor"] );
				Assert.Equal( 1, keys["routerName"] );
				Assert.Equal( "0", Dialogs.Item( fields, "vendor" ).SubItems[1].Text );
				form.Close();
			}
		}
		#endregion

		#region J5 module versions and mapping
		/// <summary>
		/// An entity and a field mapped in a group through the editor's drop-downs show again in
		/// a reopened editor of another client; the drop-down sizes and column widths set meanwhile
		/// come back from the preferences after a restart.
		/// </summary>
		[Fact]
		public void MappingSetForAGroupShowsAgainAfterTheEditorIsReopened()
		{
			string preferences = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.UserProfile ), ".ixvemex", "preferences.xml" );
			string saved = File.Exists( preferences ) ? File.ReadAllText( preferences ) : null;
			try
			{
				using( StandIn standIn = StandIn.LogOn() )
				{
					frmEquivMap form = Dialogs.Show<frmEquivMap>( standIn.CEServer.frmEquivMap );
					ShowGroup( form, "RouterPack:3.1:Backbone" );
					ListView entities = Dialogs.Find<ListView>( form, "lvEntityMap" );
					Dialogs.Select( entities, "Interface" );
					Assert.Equal( "", entities.SelectedItems[0].SubItems[1].Text );
					using( new Dialogs( dropDown => Choose( dropDown, "Port", new Size( 345, 234 ), 0 ) ) )
						Dialogs.Press( form, "btnMapEntity" );
					Assert.Equal( "Port", entities.SelectedItems[0].SubItems[1].Text );
					Dialogs.Select( Dialogs.Find<ListView>( form, "lvFieldMap" ), "ifName" );
					Assert.True( Dialogs.Find<Button>( form, "btnMapField" ).Enabled );
					using( new Dialogs( dropDown => Choose( dropDown, "portName", new Size( 456, 321 ), 123 ) ) )
						Dialogs.Press( form, "btnMapField" );
					form.Close();

					// a restart: the sizes are read from the preferences again
					CModuleVersion.MappingLVColumnWidths.Clear();
					CModuleVersion.EntityDropDownSize = Size.Empty;
					CModuleVersion.FieldDropDownSize = Size.Empty;

					CEServer other = standIn.LogOnAgain();
					frmEquivMap again = Dialogs.Show<frmEquivMap>( other.frmEquivMap );
					Assert.Equal( new Size( 345, 234 ), CModuleVersion.EntityDropDownSize );
					Assert.Equal( new Size( 456, 321 ), CModuleVersion.FieldDropDownSize );
					Assert.Equal( 123, ( (Rectangle)CModuleVersion.MappingLVColumnWidths["Heading 1"] ).Width );

					ShowGroup( again, "RouterPack:3.1:Backbone" );
					ListView mapped = Dialogs.Find<ListView>( again, "lvEntityMap" );
					Dialogs.Select( mapped, "Interface" );
					Assert.Equal( "Port", mapped.SelectedItems[0].SubItems[1].Text );
					ListViewItem field = Dialogs.Item( Dialogs.Find<ListView>( again, "lvFieldMap" ), "ifName" );
					Assert.Equal( "Port", field.SubItems[1].Text );
					Assert.Equal( "portName", field.SubItems[2].Text );
					again.Close();
					other.Disconnect();
				}
			}
			finally
			{
				if( saved == null )
					File.Delete( preferences );
				else
					File.WriteAllText( preferences, saved );
			}
		}

		/// <summary>
		/// A group made for a module version, renamed and removed is so on the server; the
		/// default group cannot be removed, and the refusal is shown.
		/// </summary>
		[Fact]
		public void GroupsAreCreatedRenamedAndRemovedButNotTheDefault()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				frmEquivMap form = Dialogs.Show<frmEquivMap>( standIn.CEServer.frmEquivMap );
				ShowGroup( form, "LinkPack:1.0:Default" );
				ListBox groups = Dialogs.Find<ListBox>( form, "lstGroups" );
				CModuleVersion linkPack = standIn.CEServer.Data.GetModuleVersions()["LinkPack:1.0:Default"];
				WmEnterpriseMappingSessionService proxy = Dialogs.Proxy( standIn );
				List<string> messages = new List<string>();
				using( Answer( messages, "Spare", "Reserve" ) )
				{
					Dialogs.Press( form, "btnNewGroup" );
					Assert.Equal( "LinkPack:1.0:Spare", groups.SelectedItem );
					Dialogs.Press( form, "btnRenameGroup" );
					Assert.Equal( "LinkPack:1.0:Reserve", groups.SelectedItem );
					Assert.Equal( new string[]{ "Default", "Reserve" }, proxy.getModuleVersionGroups( linkPack.WMMV ).Select( g => g.groupName ).ToArray() );

					Dialogs.Press( form, "btnRemoveGroup" );
					groups.SelectedItem = "LinkPack:1.0:Default";
					Dialogs.Press( form, "btnRemoveGroup" );
				}
				Assert.Equal( new string[]{ Constants.GetMessageFromLocalizedError( "SystemDefined: Group Default is the default group of module version LinkPack:1.0." ) }, messages );
				Assert.Equal( new string[]{ "Default" }, proxy.getModuleVersionGroups( linkPack.WMMV ).Select( g => g.groupName ).ToArray() );
				Assert.Contains( "LinkPack:1.0:Default", groups.Items.Cast<string>() );
				Assert.DoesNotContain( "LinkPack:1.0:Reserve", groups.Items.Cast<string>() );
				form.Close();
			}
		}

		/// <summary>
		/// Mapping a mapped entity to another module entity updates the mapping; a blank name
		/// (Clear) removes a field mapping, and an entity mapping with its field mappings.
		/// </summary>
		[Fact]
		public void RemappingUpdatesAndABlankNameRemovesTheMapping()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				frmEquivMap form = Dialogs.Show<frmEquivMap>( standIn.CEServer.frmEquivMap );
				ShowGroup( form, "RouterPack:3.1:Default" );
				ListView entities = Dialogs.Find<ListView>( form, "lvEntityMap" );
				ListView fields = Dialogs.Find<ListView>( form, "lvFieldMap" );

				Dialogs.Select( entities, "Router" );
				Dialogs.Select( fields, "vendor" );
				Dialogs.Press( form, "btnClearFieldMap" );
				Assert.Equal( "", Dialogs.Item( fields, "vendor" ).SubItems[2].Text );

				Dialogs.Select( entities, "Interface" );
				Assert.Equal( "Port", entities.SelectedItems[0].SubItems[1].Text );
				using( new Dialogs( dropDown => Choose( dropDown, "Device", Size.Empty, 0 ) ) )
					Dialogs.Press( form, "btnMapEntity" );
				Assert.Equal( "Device", Dialogs.Item( entities, "Interface" ).SubItems[1].Text );

				Dialogs.Select( entities, "Router" );
				Dialogs.Press( form, "btnClearEntityMap" );
				Assert.Equal( "", Dialogs.Item( entities, "Router" ).SubItems[1].Text );
				Assert.False( Dialogs.Find<Button>( form, "btnMapField" ).Enabled );

				CModuleVersion group = standIn.CEServer.Data.GetModuleVersions()["RouterPack:3.1:Default"];
				WmEnterpriseMappingSessionService proxy = Dialogs.Proxy( standIn );
				var entityMappings = proxy.getEntityMapping( group.WMMV, group.WMMVG );
				Assert.DoesNotContain( entityMappings, m => m.enterpriseEntityName == "Router" );
				Assert.Equal( "Device", entityMappings.Single( m => m.enterpriseEntityName == "Interface" ).moduleVersionEntityName );
				Assert.DoesNotContain( proxy.getFieldMapping( group.WMMV, group.WMMVG ), m => m.enterpriseEntityName == "Router" );
				form.Close();
			}
		}

		/// <summary>
		/// What EnterpriseData reads in the background: the field lists of two module entities
		/// asked for one after the other are both filled, and the field mapping read again after an
		/// entity was added (each mapping change and the refresh pass start that read) takes in
		/// what another client changed.
		/// </summary>
		[Fact]
		public void BackgroundReadsFillEveryFieldListAndRenewTheMappingAfterAnEntityIsAdded()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				EnterpriseData data = standIn.CEServer.Data;
				StandIn.WaitForFirstRefresh( data, standIn.CEServer.AgentData, standIn.CEServer.DatasourceData );
				ListViewEx device = data.GetModuleFieldListView( "RouterPack:3.1:Default", "Device", true );
				ListViewEx port = data.GetModuleFieldListView( "RouterPack:3.1:Default", "Port", true );
				StandIn.WaitFor( () => !device.DataLoading && !port.DataLoading );
				Assert.Equal( new[]{ "deviceName", "portName", "ifSpeed" }, port.Items.Cast<ListViewItem>().Select( item => item.Text ) );

				CModuleVersion group = data.GetModuleVersions()["RouterPack:3.1:Default"];
				CWmFieldMapping vendor = data.GetModuleFieldMapping( group.MVGName, "Router" )["vendor"];
				XmlDocument switchEntity = new XmlDocument();
				switchEntity.LoadXml( "<WmEnterpriseEntity><entityName>Switch</entityName><enabled>true</enabled></WmEnterpriseEntity>" );
				data.Entity_Add( new CWMEnterpriseEntity( switchEntity.DocumentElement ) );
				// the other client is the mapping service itself: a whole second logon runs reads of
				// its own, which the sockets above may leave unread
				Dialogs.Proxy( standIn ).removeFieldMapping( group.WMMV, group.WMMVG, vendor.WMFM );
				data.CallModuleFieldMapping( group );
				StandIn.WaitFor( () => !data.GetModuleFieldMapping( group.MVGName, "Router" ).Contains( "vendor" ) );
			}
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Shows the mapping page and selects the module-version group.
		/// </summary>
		private static void ShowGroup( Form form, string group )
		{
			TabControl tabs = Dialogs.Find<TabControl>( form, "tabMain" );
			tabs.SelectedTab = Dialogs.Find<TabPage>( form, "tpgMapping" );
			Application.DoEvents();
			Dialogs.Find<ListBox>( form, "lstGroups" ).SelectedItem = group;
		}

		/// <summary>
		/// Answers the name dialogs with the names in turn and the message boxes with OK,
		/// keeping each message box's text.
		/// </summary>
		private static Dialogs Answer( List<string> messages, params string[] names )
		{
			Queue<string> queue = new Queue<string>( names );
			return new Dialogs( delegate( Form form )
			{
				if( form is wizInputBox )
				{
					Dialogs.Find<TextBox>( form, "txtInput" ).Text = queue.Dequeue();
					return Dialogs.Click( form, "OK" );
				}
				if( form.GetType().Name == "MessageBoxForm" )
				{
					messages.Add( Dialogs.MessageOf( form ) );
					return Dialogs.Click( form, "OK" );
				}
				return false;
			} );
		}

		/// <summary>
		/// Takes the choice in the editor's drop-down window (a tree of module entities or, once
		/// loaded, a list of module fields) after sizing it and, when given, the list's second
		/// column, as the user would.
		/// </summary>
		private static bool Choose( Form dropDown, string choice, Size size, int columnWidth )
		{
			if( dropDown.GetType().Name != "frmDropDown" )
				return false;
			TreeView tree = dropDown.Controls[0] as TreeView;
			ListView list = dropDown.Controls[0] as ListView;
			if( tree != null )
				tree.SelectedNode = Node( tree, choice );
			else if( list.Items.Count == 0 )
				return false;
			else
				Dialogs.Item( list, choice ).Selected = true;
			if( columnWidth > 0 )
				list.Columns[1].Width = columnWidth;
			if( !size.IsEmpty )
				dropDown.Size = size;
			dropDown.DialogResult = DialogResult.OK;
			return true;
		}

		private static TreeNode Node( TreeView tree, string text )
		{
			return Node( tree.Nodes, text );
		}

		private static TreeNode Node( TreeNodeCollection nodes, string text )
		{
			foreach( TreeNode node in nodes )
			{
				if( node.Text == text )
					return node;
				TreeNode found = Node( node.Nodes, text );
				if( found != null )
					return found;
			}
			return null;
		}

		/// <summary>
		/// Sets a property of the object in the property grid through the descriptor the grid
		/// edits it with, which the grid offers for editing.
		/// </summary>
		private static void Edit( PropertyGrid grid, string property, object value )
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties( grid.SelectedObject )[property];
			Assert.False( descriptor.IsReadOnly, property );
			descriptor.SetValue( grid.SelectedObject, value );
		}

		/// <summary>
		/// The value a property's drop-down editor returns when the user picks the choice with
		/// that text.
		/// </summary>
		private static object Pick( PropertyGrid grid, string property, string choice )
		{
			PropertyDescriptor descriptor = TypeDescriptor.GetProperties( grid.SelectedObject )[property];
			UITypeEditor editor = (UITypeEditor)descriptor.GetEditor( typeof( UITypeEditor ) );
			Picker picker = new Picker( grid.SelectedObject, descriptor, choice );
			object value = editor.EditValue( picker, picker, descriptor.GetValue( grid.SelectedObject ) );
			Assert.True( picker.Shown, property );
			return value;
		}

		/// <summary>
		/// The grid's side of a drop-down editor: it shows the editor's list and selects the
		/// choice in it.
		/// </summary>
		private sealed class Picker : ITypeDescriptorContext, IWindowsFormsEditorService
		{
			private object _instance;
			private PropertyDescriptor _descriptor;
			private string _choice;
			public bool Shown;

			public Picker( object instance, PropertyDescriptor descriptor, string choice )
			{
				_instance = instance;
				_descriptor = descriptor;
				_choice = choice;
			}

			public void DropDownControl( Control control )
			{
				ListBox list = (ListBox)control;
				list.SelectedItem = list.Items.Cast<object>().First( item => item.ToString() == _choice );
				Shown = true;
			}

			public void CloseDropDown()
			{
			}

			public DialogResult ShowDialog( Form dialog )
			{
				throw new NotSupportedException();
			}

			public object GetService( Type serviceType )
			{
				return serviceType == typeof( IWindowsFormsEditorService ) ? this : null;
			}

			public IContainer Container
			{
				get { return null; }
			}

			public object Instance
			{
				get { return _instance; }
			}

			public PropertyDescriptor PropertyDescriptor
			{
				get { return _descriptor; }
			}

			public bool OnComponentChanging()
			{
				return true;
			}

			public void OnComponentChanged()
			{
			}
		}
		#endregion
	}
}
