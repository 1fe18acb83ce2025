using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using IxveMex.syvoVex.Common;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J17 to J19: export of the configuration to a file, its import into another server through
	/// the import wizard, and the prospect pages, through frmTransmit, wizImport and CTransmitData
	/// as the host opens them.
	/// </summary>
	public class TransmitTests : IClassFixture<TransmitTests.SeedExport>
	{
		/// <summary>
		/// A stand-in seed with none of the configuration an export brings: its admin user, its own
		/// data source and the module versions its data sources offer.
		/// </summary>
		private const string Fresh = "seeds/fresh.xml";

		private SeedExport _seedExport;

		public TransmitTests( SeedExport seedExport )
		{
			_seedExport = seedExport;
		}

		/// <summary>
		/// The shipped seed's configuration exported once, as frmTransmit has CTransmitData export it.
		/// </summary>
		public sealed class SeedExport : IDisposable
		{
			public readonly string XmlFile = TempFile( ".xml" );

			public SeedExport()
			{
				using( StandIn source = StandIn.LogOn() )
					Assert.True( Export( source.CEServer, XmlFile ) );
			}

			public void Dispose()
			{
				File.Delete( XmlFile );
				File.Delete( XmlFile + ".log" );
			}
		}

		#region Helpers
		private static string TempFile( string extension )
		{
			return Path.Combine( Path.GetTempPath(), "transmit-" + Guid.NewGuid().ToString( "N" ) + extension );
		}

		/// <summary>
		/// Answers the import's and export's message boxes as a user would: goes on waiting when the
		/// wait for the server's agents runs long, else OK or Yes; the progress window is left to
		/// the code.
		/// </summary>
		private static bool Answer( Form form )
		{
			if( form.GetType().Name != "MessageBoxForm" )
				return false;
			if( form.Text == "Import Wizard" )
				return Dialogs.Click( form, "No" );
			return Dialogs.Click( form, "OK" ) || Dialogs.Click( form, "Yes" );
		}

		private static bool Export( CEServer server, string xmlFile )
		{
			using( new Dialogs( Answer ) )
				return new CTransmitData( server ).StartExport( xmlFile + ".log", xmlFile );
		}

		private static XmlDocument Load( string xmlFile )
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( xmlFile );
			return doc;
		}

		private static int Count( XmlDocument doc, string xpath )
		{
			return doc.SelectNodes( xpath ).Count;
		}

		/// <summary>
		/// Everything import options can hold, for every data source of the file.
		/// </summary>
		private static CTransmitData.TransmitStruct AllOf( CTransmitData transmit, string xmlFile )
		{
			CTransmitData.TransmitStruct options = new CTransmitData.TransmitStruct();
			CDatasources sources = transmit.GetImportDataSources( xmlFile );
			options.SelectedDS = new CDatasource[sources.Count];
			sources.Values.CopyTo( options.SelectedDS, 0 );
			options.IncludeUserAccounts = options.IncludeDataSources = options.IncludeFolders = true;
			options.IncludeEntities = options.IncludeFields = options.IncludeEquivalencies = options.IncludeUDCs = true;
			options.IncludeEntityRelationships = options.IncludeEnterpriseUdcFields = options.IncludeEntityData = true;
			options.IncludeRptDefinitions = options.IncludeReportGroups = options.IncludeSchedules = true;
			options.IncludeRemoteAutoDownload = true;
			return options;
		}

		/// <summary>
		/// Opens the import window on the target as the host does and runs the import wizard from
		/// it, taking the wizard's steps as a user would; should the steps fail or leave the wizard
		/// open, it is closed and the test fails.
		/// </summary>
		private static void RunWizard( StandIn target, Action<wizImport> steps )
		{
			Exception failure = null;
			frmTransmit form = (frmTransmit)target.CEServer.frmImport;
			form.Show();
			Application.DoEvents();
			using( new Dialogs( delegate( Form dialog )
			{
				wizImport wizard = dialog as wizImport;
				if( wizard == null )
					return Answer( dialog );
				// posted, so that the boxes the steps show are answered meanwhile
				wizard.BeginInvoke( (MethodInvoker)delegate
				{
					try
					{
						steps( wizard );
					}
					catch( Exception e )
					{
						failure = e;
					}
					if( wizard.DialogResult == DialogResult.None )
					{
						failure = failure ?? new InvalidOperationException( "the wizard was left open" );
						wizard.DialogResult = DialogResult.Cancel;
					}
				} );
				return true;
			} ) )
			{
				Dialogs.Find<Button>( form, "btnImportWizard" ).PerformClick();
			}
			form.Close();
			if( failure != null )
				throw failure;
		}

		/// <summary>
		/// The texts of a file section, each with the path of its element inside the section:
		/// two sections hold the same records when these agree, in whatever order the records
		/// come. Left out: what the target server sets itself (a data source's modification
		/// time, whether a group is system defined) and the instances' remote values, which the
		/// target's agents collect.
		/// </summary>
		private static List<string> Leaves( XmlNode section )
		{
			List<string> leaves = new List<string>();
			foreach( XmlNode text in section.SelectNodes( ".//text()" ) )
			{
				string path = "";
				for( XmlNode node = text.ParentNode; node != section; node = node.ParentNode )
					path = node.Name + "/" + path;
				if( !Regex.IsMatch( path, "^(WmDataSourceValue/modifyTime|WmGroup/systemDefined|WmInstanceData/instanceItems/WmInstanceItem/remoteData)/" ) )
					leaves.Add( path + text.Value );
			}
			return leaves;
		}
		#endregion

		[Fact]
		public void ExportWritesTheServersConfiguration()
		{
			string xmlFile = TempFile( ".xml" );
			string logFile = TempFile( ".log" );
			using( StandIn source = StandIn.LogOn() )
			{
				frmTransmit form = (frmTransmit)source.CEServer.frmExport;
				form.Show();
				Application.DoEvents();
				Dialogs.Find<TextBox>( form, "txtXmlFile" ).Text = xmlFile;
				Dialogs.Find<TextBox>( form, "txtLogFile" ).Text = logFile;
				using( new Dialogs( Answer ) )
					Dialogs.Find<Button>( form, "btnExport" ).PerformClick();
				form.Close();
			}

			XmlDocument file = Load( xmlFile );
			List<string> sections = new List<string>();
			foreach( XmlNode section in file.DocumentElement.ChildNodes )
				sections.Add( section.Name );
			// roles and groups come before the users who hold them, so that an import finds them
			Assert.Equal( new string[] { "Datasources", "Roles", "Groups", "Servers", "Users", "GroupLevelAccess", "Folders",
				"Entities", "EntityRelationships", "EnterpriseUDCFields", "NominatedUDCs", "Mapping", "RemoteAutoDownload",
				"ReportDefinitions", "ReportGroups", "Schedules", "Instances" }, sections );

			// each section holds what the server holds: the seed's records
			XmlDocument seed = Load( Seeds.Shipped );
			string[] pairs = {
				"//dataSources/WmDataSourceValue[configuredOnEnterpriseServer='true']", "/*/Datasources/WmDataSourceValue",
				"//LdapState/roles/LdapRole", "/*/Roles/Role/WmRoleHierarchy",
				"//LdapState/groups/WmGroup", "/*/Groups/WmGroup",
				"//LdapState/userServers/LdapUserServer", "/*/Users/User/UserServerData/WmUserData",
				"//GroupLevelAccessState/selections/GroupLevelAccess", "/*/GroupLevelAccess/*/GroupLevelAccess",
				"//ReportState/folders/Folder", "/*/Folders/*/Folder",
				"//MappingState/fields/WmEnterpriseField", "/*/Entities/Entity/Fields/WmEnterpriseField",
				"//MappingState/relationships/EntityRelationship", "/*/EntityRelationships/*/EntityRelationship",
				"//MappingState/enterpriseUdcFields/EnterpriseUdcField", "/*/EnterpriseUDCFields/*/EnterpriseUdcField",
				"//nominatedUdcFields/WmApiField", "/*/NominatedUDCs/ModuleVersion/UDCFields/WmModuleVersionUdcField",
				"//MappingGroup/fieldMappings/WmFieldMapping", "/*/Mapping/ModuleVersion/EntityMapping/Entity/FieldMapping/WmFieldMapping",
				"//AutoDownloadState/settings/RemoteAutoDownload", "/*/RemoteAutoDownload/*/RemoteAutoDownload",
				"//ReportState/reportDefs/WmReportDefValue", "/*/ReportDefinitions/*/WmReportDefValue",
				"//ReportState/reportGroups/ReportGroup", "/*/ReportGroups/*/ReportGroup",
				"//ReportState/schedules/WmScheduleValue", "/*/Schedules/*/WmScheduleValue",
				"//MappingState/instances/MappingInstance", "/*/Instances/WmInstanceData/instanceItems/WmInstanceItem" };
			for( int i = 0; i < pairs.Length; i += 2 )
				Assert.True( Count( seed, pairs[i] ) == Count( file, pairs[i + 1] ), pairs[i + 1] );
			Assert.Equal( "**********ADMIN TOOL**********", File.ReadAllLines( logFile )[0] );
			File.Delete( xmlFile );
			File.Delete( logFile );
		}

		[Fact]
		public void ImportThroughTheWizardBringsBackEverySection()
		{
			XmlDocument again;
			string[] logsBefore = Directory.GetFiles( TransmitBase.ImportLogPath, "ImportLog_*.log" );
			using( StandIn target = StandIn.LogOn( Fresh ) )
			{
				// the file, every category, every data source, then Import and Finish
				RunWizard( target, delegate( wizImport wizard )
				{
					Dialogs.Find<TextBox>( wizard, "txtFileName" ).Text = _seedExport.XmlFile;
					Dialogs.Click( wizard, "Next >" );
					Dialogs.Click( wizard, "Select All" );
					Dialogs.Click( wizard, "Next >" );
					foreach( ListViewItem item in Dialogs.Find<ListView>( wizard, "lvRemoteServers" ).Items )
						item.Checked = true;
					// back to the categories and on again: the typed file stays loaded, checks and all
					Dialogs.Click( wizard, "< Back" );
					Dialogs.Click( wizard, "Next >" );
					Dialogs.Click( wizard, "Import" );
					Dialogs.Click( wizard, "Next >" );
					Dialogs.Click( wizard, "Finish" );
				} );

				string reexport = TempFile( ".xml" );
				Assert.True( Export( target.LogOnAgain(), reexport ) );
				again = Load( reexport );
				File.Delete( reexport );
				File.Delete( reexport + ".log" );
			}

			XmlDocument file = Load( _seedExport.XmlFile );
			// the import takes the auto-download settings of the data sources it loads only
			Seeds.Remove( file, "/*/RemoteAutoDownload/*/RemoteAutoDownload[not(datasource = /*/Datasources/WmDataSourceValue/name)]" );
			foreach( XmlNode section in file.DocumentElement.ChildNodes )
			{
				List<string> lost = Leaves( section );
				foreach( string leaf in Leaves( again.DocumentElement[section.Name] ) )
					lost.Remove( leaf );
				Assert.True( lost.Count == 0, section.Name + " lost " + String.Join( ", ", lost ) );
			}

			List<string> logs = new List<string>( Directory.GetFiles( TransmitBase.ImportLogPath, "ImportLog_*.log" ) );
			logs.RemoveAll( log => Array.IndexOf( logsBefore, log ) >= 0 );
			Assert.Single( logs );
			Assert.Contains( "Import Process Completed", File.ReadAllText( logs[0] ) );
		}

		[Fact]
		public void WizardImportsTheChosenCategoriesForTheChosenDataSources()
		{
			bool[] auto = null;
			bool localKept = false;
			using( StandIn target = StandIn.LogOn( Fresh ) )
			{
				RunWizard( target, delegate( wizImport wizard )
				{
					Dialogs.Find<TextBox>( wizard, "txtFileName" ).Text = _seedExport.XmlFile;
					Dialogs.Click( wizard, "Next >" );
					// report groups need report definitions, folders, accounts and data sources
					Dialogs.Find<CheckBox>( wizard, "chkRptGrps" ).Checked = true;
					auto = new bool[] { Dialogs.Find<CheckBox>( wizard, "chkRptDefs" ).Checked, Dialogs.Find<CheckBox>( wizard, "chkFolders" ).Checked,
						Dialogs.Find<CheckBox>( wizard, "chkUserAccts" ).Checked, Dialogs.Find<CheckBox>( wizard, "chkDS" ).Checked,
						Dialogs.Find<CheckBox>( wizard, "chkEntities" ).Checked, Dialogs.Find<CheckBox>( wizard, "chkSchedules" ).Checked };
					Dialogs.Click( wizard, "Next >" );
					// the server's own data source comes chosen and cannot be left out; Branch1 is
					ListViewItem central = Dialogs.Find<ListView>( wizard, "lvRemoteServers" ).FindItemWithText( "Central" );
					central.Checked = false;
					Application.DoEvents();
					localKept = central.Checked;
					Dialogs.Click( wizard, "Import" );
					Dialogs.Click( wizard, "Next >" );
					Dialogs.Click( wizard, "Finish" );
				} );
				Assert.Equal( new bool[] { true, true, true, true, false, false }, auto );
				Assert.True( localKept );

				// jsmith, whose server data is on Central only, logs on with his roles
				target.LogOnAgain( "jsmith", "jsmith" ).Disconnect();
				CTransmitData again = new CTransmitData( target.LogOnAgain() );
				// only the definition of no data source (the enterprise's) arrives, Branch1's does not
				var definitions = again.ExportReportDefinitions();
				Assert.Equal( "Router CPU", Assert.Single( definitions ).name );
				Assert.Equal( 3, again.ExportFolders().Length );
				Assert.Empty( again.EMSS.getEnterpriseEntities() );
				Assert.Empty( again.ExportSchedules() );
			}
		}

		[Fact]
		public void ProspectPagesGoFromOneServerToAnother()
		{
			string pages;
			using( StandIn source = StandIn.LogOn() )
				pages = new CTransmitData( source.CEServer ).ExportProspectPages();
			Assert.Contains( "Network Overview", pages );
			Assert.Contains( "Branch Health", pages );

			using( StandIn target = StandIn.LogOn( Fresh ) )
			{
				CTransmitData transmit = new CTransmitData( target.CEServer );
				Assert.True( transmit.ImportProspectPages( pages ) );
				string arrived = new CTransmitData( target.LogOnAgain() ).ExportProspectPages();
				Assert.Contains( "Branch Health", arrived );
				Assert.Contains( "Port Utilisation", arrived );

				// the pages are there now: the server refuses them again, and the caller learns why
				SoapException refused = Assert.Throws<SoapException>( () => transmit.ImportProspectPages( pages ) );
				Assert.True( Constants.MessageIsDuplicateObject( Constants.GetMessageErrorKey( refused.Message ) ) );
			}
		}

		[Fact]
		public void CancelledExportRemovesTheFile()
		{
			string xmlFile = TempFile( ".xml" );
			bool exported;
			using( StandIn source = StandIn.LogOn() )
			using( new Dialogs( form => form is ProgressWindow && Dialogs.Click( form, "Cancel" ) ) )
				exported = new CTransmitData( source.CEServer ).StartExport( xmlFile + ".log", xmlFile );
			Assert.False( exported );
			Assert.False( File.Exists( xmlFile ) );
			Assert.Contains( "Cancelled", File.ReadAllText( xmlFile + ".log" ) );
			File.Delete( xmlFile + ".log" );
		}

		/// <summary>
		/// The export of a server with no entities (an empty Entities section, a Mapping section
		/// with its module versions) imports to the end; the same file cut short after its data
		/// sources stops the import, which logs why.
		/// </summary>
		[Fact]
		public void ImportOfAServerWithoutEntitiesEndsAndOfAFileCutShortStopsWithItsError()
		{
			string xmlFile = TempFile( ".xml" );
			string logFile = TempFile( ".log" );
			using( StandIn source = StandIn.LogOn( Fresh ) )
				Assert.True( Export( source.CEServer, xmlFile ) );
			XmlDocument file = Load( xmlFile );
			Assert.False( file.DocumentElement["Entities"].HasChildNodes );
			Assert.True( file.DocumentElement["Mapping"].HasChildNodes );
			using( StandIn target = StandIn.LogOn( Fresh ) )
			using( new Dialogs( Answer ) )
			{
				CTransmitData transmit = new CTransmitData( target.CEServer );
				Assert.True( transmit.StartImport( logFile, xmlFile, AllOf( transmit, xmlFile ) ) );
				Assert.Contains( "Import Process Completed", File.ReadAllText( logFile ) );

				string text = File.ReadAllText( xmlFile );
				File.WriteAllText( xmlFile, text.Substring( 0, text.IndexOf( "</Datasources>" ) + "</Datasources>".Length ) );
				File.Delete( logFile );
				transmit = new CTransmitData( target.CEServer );
				Assert.False( transmit.StartImport( logFile, xmlFile, AllOf( transmit, xmlFile ) ) );
				Assert.Contains( File.ReadAllLines( logFile ), line => line.Contains( "[Error]" ) );
			}
			File.Delete( xmlFile );
			File.Delete( xmlFile + ".log" );
			File.Delete( logFile );
		}

		/// <summary>
		/// A file whose users name a default group that it does not hold (nor the target), or
		/// have none on a server (left in no group there): the users are imported without it, and
		/// so is everything after them, with no question.
		/// </summary>
		[Fact]
		public void UsersWhoseDefaultGroupIsNotDefinedAreImportedWithTheRest()
		{
			string xmlFile = TempFile( ".xml" );
			string logFile = TempFile( ".log" );
			XmlDocument file = Load( _seedExport.XmlFile );
			Seeds.Remove( file, "/*/Groups/WmGroup[groupName='Everybody']" );
			Seeds.Remove( file, "/*/Users/User/UserServerData/WmUserData[server='Branch1']/defaultGroup" );
			file.Save( xmlFile );
			List<string> titles = new List<string>();
			using( StandIn target = StandIn.LogOn( Fresh ) )
			{
				using( new Dialogs( delegate( Form form )
				{
					if( form.GetType().Name == "MessageBoxForm" )
						titles.Add( form.Text );
					return Answer( form );
				} ) )
				{
					CTransmitData transmit = new CTransmitData( target.CEServer );
					Assert.True( transmit.StartImport( logFile, xmlFile, AllOf( transmit, xmlFile ) ) );
				}
				Assert.DoesNotContain( "User Accounts", titles );
				Assert.Equal( 3, new CTransmitData( target.LogOnAgain() ).ExportFolders().Length );
			}
			Assert.Contains( File.ReadAllLines( logFile ), line => line.Contains( "Skipping group Everybody" ) );
			File.Delete( xmlFile );
			File.Delete( logFile );
		}

		[Fact]
		public void ImportIntoAServerThatHoldsItAllLogsRefusalsAsWarnings()
		{
			string logFile = TempFile( ".log" );
			using( StandIn target = StandIn.LogOn() )
			using( new Dialogs( Answer ) )
			{
				CTransmitData transmit = new CTransmitData( target.CEServer );
				Assert.True( transmit.StartImport( logFile, _seedExport.XmlFile, AllOf( transmit, _seedExport.XmlFile ) ) );
			}
			string[] log = File.ReadAllLines( logFile );
			File.Delete( logFile );
			Assert.Contains( log, line => line.Contains( "[Warning]" ) && line.Contains( "DuplicateObject: group Analysts" ) );
			Assert.Contains( log, line => line.Contains( "[Warning]" ) && line.Contains( "SystemDefined: role AllPrivileges" ) );
			// errors only where a section reports a refused batch itself: report definitions and
			// UDC nominations
			foreach( string line in log )
				if( line.Contains( "[Error]" ) )
					Assert.Matches( "DoReportDefImport .*Error in CreateAllRepDefs|DoUDCImport .*UDCs for Module Version: \\(RouterPack", line );
		}
	}
}
