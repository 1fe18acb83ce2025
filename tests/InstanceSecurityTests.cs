using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using IxveMex.syvoVex.Common;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J8: group-level instance security through frmInstanceSecurity.
	/// </summary>
	public class InstanceSecurityTests
	{
		[Fact]
		public void InstancesCheckedForAGroupAreCheckedAfterReopening()
		{
			using( StandIn s = StandIn.LogOn() )
			using( new Dialogs( Dialogs.Answer( new List<string>() ) ) )
			{
				using( frmInstanceSecurity form = Dialogs.Show<frmInstanceSecurity>( s.CEServer.frmInstanceSecurity ) )
				{
					Choose( form, "cboDatasource", "Branch1" );
					Choose( form, "cboGroup", "Everybody" );
					Choose( form, "cboEntity", "Router" );
					Assert.Equal( "RouterA RouterB RouterC", Instances( form ) );
					CheckedListBox instances = Dialogs.Find<CheckedListBox>( form, "clbInstances" );
					instances.SetItemChecked( 1, true );
					instances.SetItemChecked( 2, true );
					Dialogs.Press( form, "btnSave" );
				}

				// reopened by another client: the group's entity comes with it, its instances checked
				CEServer other = s.LogOnAgain();
				using( frmInstanceSecurity form = Dialogs.Show<frmInstanceSecurity>( other.frmInstanceSecurity ) )
				{
					Choose( form, "cboDatasource", "Branch1" );
					Choose( form, "cboGroup", "Everybody" );
					Assert.Equal( "Router", Dialogs.Find<ComboBox>( form, "cboEntity" ).SelectedItem );
					Assert.Equal( "RouterA RouterB* RouterC*", Instances( form ) );
				}
				other.Disconnect();
			}
		}

		[Fact]
		public void SelectionFollowsDatasourceGroupAndEntity()
		{
			// Interface instances on Branch1; Branch2 deleted on this server
			string seed = Seeds.Edit( delegate( XmlDocument doc )
			{
				XmlNode routers = doc.SelectSingleNode( "//GroupLevelAccessState/instances/InstanceSet[dataSource='Branch1']" );
				XmlNode interfaces = routers.CloneNode( true );
				interfaces["entityName"].InnerText = "Interface";
				interfaces["fullkeys"].InnerXml = "<key>eth0</key><key>eth1</key>";
				routers.ParentNode.AppendChild( interfaces );
				XmlNode branch2 = doc.SelectSingleNode( "//DataSourceState/dataSources/WmDataSourceValue[name='Branch2']" );
				branch2["configuredOnEnterpriseServer"].InnerText = "true";
				branch2["deleted"].InnerText = "true";
			} );
			using( StandIn s = StandIn.LogOn( seed ) )
			{
				List<string> messages = new List<string>();
				using( new Dialogs( Dialogs.Answer( messages ) ) )
				using( frmInstanceSecurity form = Dialogs.Show<frmInstanceSecurity>( s.CEServer.frmInstanceSecurity ) )
				{
					ComboBox datasources = Dialogs.Find<ComboBox>( form, "cboDatasource" );
					Assert.Equal( new object[] { "Branch1", "Central" }, Dialogs.Items( datasources ) );

					// a group's selection brings its entity
					Choose( form, "cboDatasource", "Branch1" );
					Choose( form, "cboGroup", "Analysts" );
					Assert.Equal( "Router", Dialogs.Find<ComboBox>( form, "cboEntity" ).SelectedItem );
					Assert.Equal( "RouterA* RouterB RouterC", Instances( form ) );

					// another entity lists its own instances; saving them replaces the group's
					// selection on the data source
					Choose( form, "cboEntity", "Interface" );
					Assert.Equal( "eth0 eth1", Instances( form ) );
					Dialogs.Find<CheckedListBox>( form, "clbInstances" ).SetItemChecked( 1, true );
					Dialogs.Press( form, "btnSave" );
					Assert.Equal( "eth0 eth1*", Instances( form ) );
					Choose( form, "cboEntity", "Router" );
					Assert.Equal( "RouterA RouterB RouterC", Instances( form ) );

					// an entity with no instances on the data source: the server's answer is shown
					Choose( form, "cboDatasource", "Central" );
					Choose( form, "cboEntity", "Interface" );
					Assert.Equal( "", Instances( form ) );
					Assert.StartsWith( Messages.GetString( "frmInstanceSecurity", "ServerError" ) + ": " + Messages.GetString( "ServerErrors", "ObjectNotFound" ) + " ", messages[messages.Count - 1] );
				}

				// without UserEdit the selection is shown but cannot be saved
				CEServer user = s.LogOnAgain( "jsmith", "jsmith" );
				using( frmInstanceSecurity form = Dialogs.Show<frmInstanceSecurity>( user.frmInstanceSecurity ) )
				{
					Choose( form, "cboDatasource", "Branch1" );
					Choose( form, "cboGroup", "Analysts" );
					Assert.Equal( "eth0 eth1*", Instances( form ) );
					Assert.False( Dialogs.Find<Button>( form, "btnSave" ).Enabled );
				}
				user.Disconnect();
			}
		}

		#region Helpers

		/// <summary>
		/// Chooses the item the combo box shows with that text (a group by its name; the list marks
		/// system-defined ones), as the user does.
		/// </summary>
		private static void Choose( Form form, string combo, string text )
		{
			ComboBox box = Dialogs.Find<ComboBox>( form, combo );
			int index = -1;
			string shown = "";
			for( int i = 0; i < box.Items.Count; i++ )
			{
				CGroup group = box.Items[i] as CGroup;
				shown += " " + box.GetItemText( box.Items[i] );
				if( ( group != null ? group.Name : box.GetItemText( box.Items[i] ) ) == text )
					index = i;
			}
			Assert.True( index >= 0, combo + " does not show " + text + ", only" + shown );
			box.SelectedIndex = index;
			Application.DoEvents();
		}

		/// <summary>
		/// The listed instances, each checked one with a star.
		/// </summary>
		private static string Instances( Form form )
		{
			CheckedListBox list = Dialogs.Find<CheckedListBox>( form, "clbInstances" );
			List<string> items = new List<string>();
			for( int i = 0; i < list.Items.Count; i++ )
				items.Add( list.Items[i] + ( list.GetItemChecked( i ) ? "*" : "" ) );
			return string.Join( " ", items.ToArray() );
		}

		#endregion
	}
}
