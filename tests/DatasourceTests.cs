using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using IxveMex.syvoVex.Common;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J9: data sources, global and local, through frmDatasources and CDatasourceData.
	/// </summary>
	public class DatasourceTests
	{
		[Fact]
		public void DatasourceAddedChangedAndDeletedInEachList()
		{
			using( StandIn s = StandIn.LogOn() )
			using( new Dialogs( Dialogs.Answer( new List<string>() ) ) )
			{
				CEServer other = s.LogOnAgain();
				CDatasourceData onServer = other.DatasourceData;

				// global: a new data source with its own name, changed, then deleted from the system
				using( frmDatasources form = Dialogs.Show<frmDatasources>( s.CEServer.frmDatasourcesGlobal ) )
				{
					Dialogs.Press( form, "btnNew" );
					Dialogs.Find<TextBox>( form, "txtName" ).Text = "Branch3";
					Dialogs.Find<TextBox>( form, "txtHostName" ).Text = "branchhost3";
					Dialogs.Find<NumericUpDown>( form, "nudMaxFetchHours" ).Value = 6;
					Dialogs.Press( form, "btnSave" );
					var v = onServer.GetDatasourceGlobal( "Branch3" ).WmDSV;
					Assert.Equal( "branchhost3", v.hostName );
					Assert.Equal( 6, v.maxFetchHours );
					Assert.False( v.configuredOnEnterpriseServer );

					Dialogs.Find<TextBox>( form, "txtDescription" ).Text = "Third branch office";
					Dialogs.Press( form, "btnSave" );
					Assert.Equal( "Third branch office", onServer.GetDatasourceGlobal( "Branch3" ).WmDSV.description );

					Dialogs.Press( form, "btnDelete" );
					Assert.Null( onServer.GetDatasourceGlobal( "Branch3" ) );
					Assert.Equal( "ObjectNotFound", Constants.GetMessageErrorKey( onServer.LastServerCallErrorMsg ) );
				}

				// local: the global Branch2 configured on this server, changed, then deleted here
				using( frmDatasources form = Dialogs.Show<frmDatasources>( s.CEServer.frmDatasourcesLocal ) )
				{
					Assert.Equal( "Branch2", Dialogs.Find<ComboBox>( form, "cboAvailable" ).SelectedItem );
					Dialogs.Press( form, "btnNew" );
					Dialogs.Find<TextBox>( form, "txtDbUser" ).Text = "reader";
					Dialogs.Press( form, "btnSave" );
					var v = onServer.GetDatasourceLocal( "Branch2" ).WmDSV;
					Assert.Equal( "reader", v.dbUser );
					Assert.True( v.configuredOnEnterpriseServer );

					Dialogs.Find<NumericUpDown>( form, "nudMaxFetchHours" ).Value = 48;
					Dialogs.Press( form, "btnSave" );
					Assert.Equal( 48, onServer.GetDatasourceLocal( "Branch2" ).WmDSV.maxFetchHours );

					Dialogs.Press( form, "btnDelete" );
					v = onServer.GetDatasourceLocal( "Branch2" ).WmDSV;
					Assert.True( v.deleted );
					Assert.NotNull( onServer.GetDatasourceGlobal( "Branch2" ) );
				}
				other.Disconnect();
			}
		}

		[Fact]
		public void DuplicateServersOwnAndUnprivilegedChangesAreRefused()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				List<string> messages = new List<string>();
				string serverError = Messages.GetString( "frmDatasources", "ServerError" ) + ": ";
				using( new Dialogs( Dialogs.Answer( messages ) ) )
				{
					using( frmDatasources form = Dialogs.Show<frmDatasources>( s.CEServer.frmDatasourcesGlobal ) )
					{
						// a new data source with a name the system has: refused, the entered values stay
						Dialogs.Press( form, "btnNew" );
						Dialogs.Find<TextBox>( form, "txtName" ).Text = "Branch1";
						Dialogs.Find<TextBox>( form, "txtDescription" ).Text = "A copy";
						Dialogs.Press( form, "btnSave" );
						Assert.StartsWith( serverError + Messages.GetString( "ServerErrors", "DuplicateObject" ) + " ", Last( messages ) );
						Assert.Equal( "A copy", Dialogs.Find<TextBox>( form, "txtDescription" ).Text );
						Assert.True( Dialogs.Find<Button>( form, "btnSave" ).Enabled );
						Assert.Equal( "First branch office", s.CEServer.DatasourceData.GetDatasourceGlobal( "Branch1" ).WmDSV.description );

						// the server's own data source cannot be deleted from the system
						Dialogs.Select( Dialogs.Find<ListView>( form, "lvDatasources" ), "Central" );
						Dialogs.Press( form, "btnDelete" );
						Assert.StartsWith( serverError + Messages.GetString( "ServerErrors", "SystemDefined" ) + " ", Last( messages ) );
						Assert.NotNull( s.CEServer.DatasourceData.GetDatasourceGlobal( "Central" ) );
					}

					// nor from this server
					using( frmDatasources form = Dialogs.Show<frmDatasources>( s.CEServer.frmDatasourcesLocal ) )
					{
						Dialogs.Select( Dialogs.Find<ListView>( form, "lvDatasources" ), "Central" );
						Dialogs.Press( form, "btnDelete" );
						Assert.StartsWith( serverError + Messages.GetString( "ServerErrors", "SystemDefined" ) + " ", Last( messages ) );
						Assert.False( s.CEServer.DatasourceData.GetDatasourceLocal( "Central" ).WmDSV.deleted );
					}
				}

				// a user without DatasourceEdit sees the data sources but cannot change them
				CEServer user = s.LogOnAgain( "jsmith", "jsmith" );
				using( frmDatasources form = Dialogs.Show<frmDatasources>( user.frmDatasourcesGlobal ) )
				{
					Dialogs.Select( Dialogs.Find<ListView>( form, "lvDatasources" ), "Branch1" );
					Assert.Equal( "Branch1", Dialogs.Find<TextBox>( form, "txtName" ).Text );
					Assert.False( Dialogs.Find<Button>( form, "btnNew" ).Enabled );
					Assert.False( Dialogs.Find<Button>( form, "btnSave" ).Enabled );
					Assert.False( Dialogs.Find<Button>( form, "btnDelete" ).Enabled );
				}
				user.Disconnect();
			}
		}

		[Fact]
		public void ListsFollowTheConfiguredAndDeletedFlags()
		{
			// Branch1 was taken off this server
			string seed = Seeds.Edit( delegate( XmlDocument doc )
			{
				XmlNode branch1 = doc.SelectSingleNode( "//DataSourceState/dataSources/WmDataSourceValue[name='Branch1']" );
				branch1["deleted"].InnerText = "true";
				branch1["active"].InnerText = "false";
			} );
			using( StandIn s = StandIn.LogOn( seed ) )
			using( new Dialogs( Dialogs.Answer( new List<string>() ) ) )
			{
				// the global list: every data source, with whether it is configured here
				using( frmDatasources form = Dialogs.Show<frmDatasources>( s.CEServer.frmDatasourcesGlobal ) )
					Assert.Equal( new string[] { "Branch1 " + YesNo( true ), "Branch2 " + YesNo( false ), "Central " + YesNo( true ) }, Rows( form ) );

				// the local list: those configured here, with whether they were deleted here; those
				// not configured here or deleted here can be configured
				using( frmDatasources form = Dialogs.Show<frmDatasources>( s.CEServer.frmDatasourcesLocal ) )
				{
					Assert.Equal( new string[] { "Branch1 " + YesNo( true ), "Central " + YesNo( false ) }, Rows( form ) );
					ComboBox available = Dialogs.Find<ComboBox>( form, "cboAvailable" );
					Assert.Equal( new object[] { "Branch1", "Branch2" }, Dialogs.Items( available ) );

					available.SelectedItem = "Branch1";
					Dialogs.Press( form, "btnNew" );
					Dialogs.Find<CheckBox>( form, "chkActive" ).Checked = true;
					Dialogs.Press( form, "btnSave" );
					var v = s.CEServer.DatasourceData.GetDatasourceLocal( "Branch1" ).WmDSV;
					Assert.False( v.deleted );
					Assert.True( v.active );
					Assert.Equal( new object[] { "Branch2" }, Dialogs.Items( available ) );
				}

				// a data source not configured here has no local record
				Assert.Null( s.CEServer.DatasourceData.GetDatasourceLocal( "Branch2" ) );
				Assert.Equal( "ObjectNotFound", Constants.GetMessageErrorKey( s.CEServer.DatasourceData.LastServerCallErrorMsg ) );
			}
		}

		[Fact]
		public void RefreshPicksUpChangesOfAnotherClient()
		{
			using( StandIn s = StandIn.LogOn() )
			{
				// a cache of its own, started as CEServer starts the one it holds
				CDatasourceData data = new CDatasourceData( s.CEServer );
				CDatasource branch1 = data.Datasources["Branch1"];
				CDatasource central = data.Datasources["Central"];

				CEServer other = s.LogOnAgain();
				CDatasourceData otherData = other.DatasourceData;
				var changed = otherData.GetDatasourceGlobal( "Branch1" ).WmDSV;
				changed.description = "Changed elsewhere";
				otherData.ModifyDatasourceGlobal( new CDatasource( changed ) );
				// (the data classes are in the stand-in's assembly too, so they go unnamed here)
				var added = otherData.GetDatasourceGlobal( "Branch2" ).WmDSV;
				added.name = "Branch3";
				otherData.CreateDatasourceGlobal( added );
				otherData.DeleteDatasourceGlobal( otherData.Datasources["Branch2"] );
				Assert.Null( otherData.LastServerCallError );

				// the cache is read from the server only while it is empty
				Assert.Equal( "First branch office", data.Datasources["Branch1"].WmDSV.description );

				// the refresh merges the server's list into the cache, keeping the entries' objects
				data.RefreshPeriod = TimeSpan.FromMilliseconds( 50 );
				data.SetRefresh( 1 );
				for( int i = 0; i < 100 && data.AutoRefresh; i++ )
					Thread.Sleep( 100 );
				Assert.False( data.AutoRefresh );
				Assert.Same( branch1, data.Datasources["Branch1"] );
				Assert.Equal( "Changed elsewhere", branch1.WmDSV.description );
				Assert.NotNull( data.Datasources["branch3"] );
				Assert.Null( data.Datasources["Branch2"] );

				// an entry under EditLock keeps the values being edited until it is released
				central.EditLock = true;
				changed = otherData.GetDatasourceGlobal( "Central" ).WmDSV;
				changed.description = "Renamed elsewhere";
				otherData.ModifyDatasourceGlobal( new CDatasource( changed ) );
				data.GetDatasources();
				Assert.Equal( "The enterprise server", central.WmDSV.description );
				central.EditLock = false;
				data.GetDatasources();
				Assert.Equal( "Renamed elsewhere", central.WmDSV.description );

				data.Dispose();
				other.Disconnect();
			}
		}

		#region Helpers

		/// <summary>
		/// Each listed data source as its name and its last column (configured or deleted).
		/// </summary>
		private static string[] Rows( Form form )
		{
			List<string> rows = new List<string>();
			foreach( ListViewItem item in Dialogs.Find<ListView>( form, "lvDatasources" ).Items )
				rows.Add( item.Text + " " + item.SubItems[4].Text );
			return rows.ToArray();
		}

		private static string YesNo( bool value )
		{
			return Messages.GetString( "frmDatasources", value ? "Yes" : "No" );
		}

		private static string Last( List<string> messages )
		{
			return messages.Count == 0 ? "" : messages[messages.Count - 1];
		}

		#endregion
	}
}
