using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxveMex.syvoVex.Common;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J6: UDC nomination, through frmUDC as the host opens it and EnterpriseData as the form uses it.
	/// </summary>
	public class UdcTests
	{
		[Fact]
		public void NominatedFieldIsListedAfterReopenAndRemovalTakesItOff()
		{
			using( StandIn standIn = StandIn.LogOn() )
			using( Dialogs dialogs = Dialogs.AnswerMessageBoxes() )
			{
				frmUDC form = Open( standIn, "Port" );
				Select( form, "lvRemote", "portUtil" );
				Dialogs.Press( form, "btnNominate" );
				form.Close();
				Assert.Contains( "Port.portUtil", Nominated( standIn ) );

				form = Open( standIn, "Port" );
				Assert.Contains( "portUtil", Listed( form, "lvNominated" ) );
				Assert.DoesNotContain( "portUtil", Listed( form, "lvRemote" ) );
				Select( form, "lvNominated", "portUtil" );
				Dialogs.Press( form, "btnRemove" );
				form.Close();
				Assert.DoesNotContain( "Port.portUtil", Nominated( standIn ) );
				Assert.Empty( dialogs.Seen );
			}
		}

		[Fact]
		public void DependantsAreNominatedWithTheFieldAndRefusalsAreReported()
		{
			using( StandIn standIn = StandIn.LogOn() )
			using( Dialogs dialogs = Dialogs.AnswerMessageBoxes() )
			{
				// portCongested is calculated from portUtil, so both are nominated
				frmUDC form = Open( standIn, "Port" );
				Select( form, "lvRemote", "portCongested" );
				Dialogs.Press( form, "btnNominate" );
				Assert.Equal( new[] { "Device.cpuPeak", "Port.portCongested", "Port.portUtil" }, Nominated( standIn ).OrderBy( n => n ) );
				Assert.Empty( dialogs.Seen );

				// another administrator nominates portErrorsDaily while the form still offers it
				CEServer other = standIn.LogOnAgain();
				CModuleVersion mv = other.Data.GetModuleVersions()["RouterPack:3.1:Default"];
				CWMMVUDCField daily = null;
				foreach( CWMMVUDCField f in other.Data.GetRemoteUDCFields( mv, other.Data.GetModuleEntities( mv.MVGName )["Port"] ) )
				{
					if( f.Name == "portErrorsDaily" )
						daily = f;
				}
				other.Data.NominateUDC( daily );
				Assert.Null( other.Data.LastServerCallError );

				Select( form, "lvRemote", "portErrorsDaily" );
				Dialogs.Press( form, "btnNominate" );
				Assert.Single( dialogs.Seen );
				Assert.Contains( "portErrorsDaily", Listed( form, "lvNominated" ) );
				form.Close();

				// a nomination already taken off cannot be taken off again: the server's error is kept
				other.Data.RemoveUDCNomination( daily );
				Assert.Null( other.Data.LastServerCallError );
				other.Data.RemoveUDCNomination( daily );
				Assert.Equal( "ObjectNotFound", Constants.GetMessageErrorKey( other.Data.LastServerCallError.Message ) );
				other.Disconnect();
			}
		}

		[Fact]
		public void PromotedUdcFieldsAreAskedOfDefaultGroupsOnly()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				// RouterPack 3.1 has two groups; its one nominated field comes once, with the default group
				CWMMVUDCFieldArrayList promoted = standIn.CEServer.Data.GetPromotedUDCFields();
				Assert.Equal( 1, promoted.Count );
				Assert.Equal( "cpuPeak", promoted[0].Name );
				Assert.Equal( "RouterPack:3.1:Default", promoted[0].ModuleVersion.MVGName );
			}
		}

		#region Helpers
		/// <summary>
		/// Opens the editor as the host does and chooses RouterPack 3.1 and the entity.
		/// </summary>
		private static frmUDC Open( StandIn standIn, string entity )
		{
			frmUDC form = Dialogs.Show<frmUDC>( standIn.CEServer.frmUDC );
			Choose( Dialogs.Find<ComboBox>( form, "cboModuleVersion" ), "RouterPack:3.1" );
			Choose( Dialogs.Find<ComboBox>( form, "cboEntity" ), entity );
			Application.DoEvents();
			return form;
		}

		private static void Choose( ComboBox combo, string text )
		{
			int index = combo.FindStringExact( text );
			Assert.True( index >= 0, text + " is not offered" );
			combo.SelectedIndex = index;
		}

		private static void Select( Form form, string list, string name )
		{
			ListView listView = Dialogs.Find<ListView>( form, list );
			foreach( ListViewItem item in listView.Items )
				item.Selected = item.Text == name;
			Assert.Equal( 1, listView.SelectedItems.Count );
		}

		private static List<string> Listed( Form form, string list )
		{
			return Dialogs.Find<ListView>( form, list ).Items.Cast<ListViewItem>().Select( item => item.Text ).ToList();
		}

		/// <summary>
		/// The UDC fields of RouterPack 3.1 nominated on the server, read through the proxy.
		/// </summary>
		private static string[] Nominated( StandIn standIn )
		{
			return Dialogs.Proxy( standIn ).getModuleVersionUdcFields( standIn.CEServer.Data.GetModuleVersions()["RouterPack:3.1:Default"].WMMV ).Select( f => f.entityName + "." + f.fieldName ).ToArray();
		}
		#endregion
	}
}
