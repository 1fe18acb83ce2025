using System;
using System.Globalization;
using System.Net;
using System.Reflection;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using IxveMex.syvoVex.Common;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J15 and J16: agent types and data-source agents (frmAgentDatasources), agent activities and
	/// statistics (frmAgentActivities), and the CAgentData they use.
	/// </summary>
	public class AgentTests
	{
		#region Helpers

		/// <summary>
		/// The tree node reached by the texts of the nodes on the way.
		/// </summary>
		private static TreeNode Node( Form form, params string[] path )
		{
			TreeNodeCollection nodes = Dialogs.Find<TreeView>( form, "tvAgents" ).Nodes;
			TreeNode node = null;
			foreach( string text in path )
			{
				node = null;
				foreach( TreeNode child in nodes )
					if( child.Text == text )
						node = child;
				if( node == null )
					return null;
				nodes = node.Nodes;
			}
			return node;
		}

		private static string AgentTypes
		{
			get { return Messages.GetString( "frmAgentDatasources", "AgentTypes" ); }
		}

		private static string Datasources
		{
			get { return Messages.GetString( "frmAgentDatasources", "Datasources" ); }
		}

		/// <summary>
		/// Selects the node in the tree, which puts its agent in the property grid.
		/// </summary>
		private static PropertyGrid Select( Form form, params string[] path )
		{
			Dialogs.Find<TreeView>( form, "tvAgents" ).SelectedNode = Node( form, path );
			Application.DoEvents();
			return Dialogs.Find<PropertyGrid>( form, "pgAgent" );
		}

		private static GridItem GridItem( PropertyGrid grid, string property )
		{
			GridItem root = grid.SelectedGridItem;
			while( root.Parent != null )
				root = root.Parent;
			return FindItem( root, property );
		}

		private static GridItem FindItem( GridItem item, string property )
		{
			foreach( GridItem child in item.GridItems )
			{
				if( child.PropertyDescriptor != null && child.PropertyDescriptor.Name == property )
					return child;
				GridItem found = FindItem( child, property );
				if( found != null )
					return found;
			}
			return null;
		}

		/// <summary>
		/// Enters a value in the grid as the user does: through the grid entry's SetValue, which
		/// the grid's own editor calls (Mono's grid); the value must convert.
		/// </summary>
		private static void Enter( PropertyGrid grid, string property, object value )
		{
			GridItem item = GridItem( grid, property );
			MethodInfo setValue = item.GetType().GetMethod( "SetValue", new Type[] { typeof( object ), typeof( string ).MakeByRefType() } );
			object[] args = { value, null };
			setValue.Invoke( item, args );
			Assert.True( args[1] == null, property + ": " + args[1] );
			Application.DoEvents();
		}

		/// <summary>
		/// Selects the rows whose first column is one of the ids (only these) in a list of the
		/// form, after bringing its page to the front.
		/// </summary>
		private static ListView SelectRows( Form form, string list, params string[] ids )
		{
			ListView view = Dialogs.Find<ListView>( form, list );
			TabPage page = view.Parent as TabPage;
			if( page != null )
			{
				( (TabControl)page.Parent ).SelectedTab = page;
				Application.DoEvents();
			}
			foreach( ListViewItem item in view.Items )
				item.Selected = Array.IndexOf( ids, item.Text ) >= 0;
			return view;
		}

		#endregion

		[Fact]
		public void AgentChangesMadeInTheGridKeepAfterReopening()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				using( Form form = Dialogs.Show<Form>( standIn.CEServer.frmAgentDatasources ) )
				{
					Enter( Select( form, AgentTypes, "INSTANCE" ), "MaxPoolSize", "6" );

					// blackout times are seconds since midnight, shown as times of day (on 1 Jan 0001,
					// and typed so into the grid)
					PropertyGrid grid = Select( form, Datasources, "Branch1", "DATA" );
					Assert.Equal( new DateTime( 1, 1, 1, 23, 0, 0 ), GridItem( grid, "BlackoutStart2" ).Value );
					// typed as times alone, which read back on 1 Jan 0001
					Enter( grid, "BlackoutStart1", "04:30" );
					Enter( grid, "BlackoutEnd1", "05:15" );
					form.Close();
				}

				using( Form form = Dialogs.Show<Form>( standIn.LogOnAgain().frmAgentDatasources ) )
				{
					Assert.Equal( 6, ( (CEntityAgentType)Node( form, AgentTypes, "INSTANCE" ).Tag ).MaxPoolSize );
					CDSAgent agent = (CDSAgent)Node( form, Datasources, "Branch1", "DATA" ).Tag;
					Assert.Equal( 16200, agent.WmADS.blackOut1Start );
					Assert.Equal( new DateTime( 1, 1, 1, 5, 15, 0 ), agent.BlackoutEnd1 );
					Assert.Equal( 82800, agent.WmADS.blackOut2Start );
					form.Close();
				}
			}
		}

		[Fact]
		public void ActivityRunShowsRunningThenStoppedWithItsLog()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				using( Form form = Dialogs.Show<Form>( standIn.CEServer.frmAgentActivities ) )
				{
					SelectRows( form, "lvCurrent", "2" );
					Dialogs.Press( form, "btnRun" );
					ListViewItem running = Dialogs.Item( Dialogs.Find<ListView>( form, "lvCurrent" ), "2" );
					Assert.Equal( "RUNNING", running.SubItems[5].Text );
					Assert.Equal( "6", running.SubItems[6].Text );

					SelectRows( form, "lvCurrent", "2" );
					Dialogs.Press( form, "btnCurrentLog" );
					ListView log = Dialogs.Find<ListView>( form, "lvLog" );
					Assert.Single( log.Items );
					Assert.Contains( "Run 6", log.Items[0].SubItems[5].Text );

					SelectRows( form, "lvCurrent", "2" );
					Dialogs.Press( form, "btnStop" );
					Assert.Null( Dialogs.Item( Dialogs.Find<ListView>( form, "lvCurrent" ), "2" ) );

					ListViewItem stopped = Dialogs.Item( SelectRows( form, "lvPast", "2" ), "2" );
					Assert.Equal( "CANCELLED", stopped.SubItems[5].Text );
					Assert.Equal( "6", stopped.SubItems[6].Text );
					Dialogs.Press( form, "btnPastLog" );
					Assert.Equal( 2, log.Items.Count );
					Assert.Equal( "2", log.Items[1].SubItems[4].Text );
					form.Close();
				}

				CAgentData other = standIn.LogOnAgain().AgentData;
				Assert.Contains( other.GetPastAgentActivities(), a => a.activityId == 2 && a.runNumber == 6 && a.state == "CANCELLED" );
				Assert.DoesNotContain( other.GetCurrentAgentActivities(), a => a.activityId == 2 );
				Assert.Equal( 2, other.GetAgentActivityLogs( 2, 6 ).Length );
			}
		}

		[Fact]
		public void StatisticsForAPeriodCountWhatTheStoreHolds()
		{
			string format = "yyyy-MM-dd HH:mm:ss";
			string seed = Seeds.Edit( delegate( XmlDocument doc )
			{
				doc.SelectSingleNode( "//AgentActivityState/past/WmPastAgentActivity[activityId='3']/endTime" ).InnerText = DateTime.Now.AddHours( -3 ).ToString( format, CultureInfo.InvariantCulture );
				doc.SelectSingleNode( "//AgentActivityState/past/WmPastAgentActivity[activityId='1']/endTime" ).InnerText = DateTime.Now.AddHours( -30 ).ToString( format, CultureInfo.InvariantCulture );
			} );
			using( StandIn standIn = StandIn.LogOn( seed ) )
			{
				standIn.LogOnAgain().AgentData.RunAgentActivity( new int[] { 1 } );

				using( Form form = Dialogs.Show<Form>( standIn.CEServer.frmAgentActivities ) )
				{
					ListView statistics = SelectRows( form, "lvStatistics" );
					Func<string, string> values = delegate( string agent )
					{
						foreach( ListViewItem item in statistics.Items )
							if( item.SubItems[1].Text == "Branch1" && item.SubItems[2].Text == agent )
								return item.SubItems[3].Text;
						return null;
					};

					Dialogs.Find<NumericUpDown>( form, "nudPeriod" ).Value = 24;
					Dialogs.Press( form, "btnStatistics" );
					Assert.Equal( 4, statistics.Items.Count );
					Assert.Equal( "Ended = 1; COMPLETED = 0; FAILED = 1; CANCELLED = 0; RUNNING = 0", values( "DATA" ) );
					Assert.Equal( "Ended = 0; COMPLETED = 0; FAILED = 0; CANCELLED = 0; RUNNING = 1", values( "INSTANCESCHEMA" ) );

					Dialogs.Find<NumericUpDown>( form, "nudPeriod" ).Value = 48;
					Dialogs.Press( form, "btnStatistics" );
					Assert.Equal( "Ended = 1; COMPLETED = 1; FAILED = 0; CANCELLED = 0; RUNNING = 1", values( "INSTANCESCHEMA" ) );
					form.Close();
				}
			}
		}

		[Fact]
		public void AgentDataKeepsErrorsAndServesTheAsyncReads()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				StandIn.WaitForFirstRefresh( standIn.CEServer.Data, standIn.CEServer.AgentData, standIn.CEServer.DatasourceData );
				// a refusal is kept in LastServerCallError, not thrown; the next call clears it
				CAgentData data = new CAgentData( standIn.CEServer );
				data.StopAgentActivity( 99 );
				Assert.Equal( "ObjectNotFound", Constants.GetMessageErrorKey( Assert.IsType<SoapException>( data.LastServerCallError ).Message ) );
				Assert.Equal( 2, data.GetPastAgentActivities().Length );
				Assert.Null( data.LastServerCallError );
				Assert.Equal( 3, data.GetCurrentAgentActivities().Length );

				// the async reads give what the server answered meanwhile
				CAgentData async = new CAgentData( standIn.CEServer );
				StandIn.WaitFor( () => async.CurrentAgentActivities != null );
				Assert.Equal( new int[] { 1, 2, 3 }, Array.ConvertAll( async.CurrentAgentActivities, a => a.activityId ) );
				data.RunAgentActivity( new int[] { 2 } );
				StandIn.WaitFor( () => Array.Exists( async.CurrentAgentActivities, a => a.activityId == 2 && a.state == "RUNNING" ) );
				StandIn.WaitFor( () => async.AgentStatistics( 24 ) != null );
				Assert.Equal( 4, async.AgentStatistics( 24 )[0].agentStats.Length );

				// the server gone: the past list stays the last one read, the current one is dropped
				standIn.Server.Stop();
				Assert.Equal( 2, data.GetPastAgentActivities().Length );
				Assert.IsType<WebException>( data.LastServerCallError );
				Assert.Null( data.GetCurrentAgentActivities() );
				Assert.IsType<WebException>( data.LastServerCallError );

				// and a failed async read keeps its error too
				CAgentData gone = new CAgentData( standIn.CEServer );
				Assert.Null( gone.CurrentAgentActivities );
				StandIn.WaitFor( () => gone.LastServerCallError != null );
				Assert.IsType<WebException>( gone.LastServerCallError );
			}
		}

		[Fact]
		public void RefusedChangesAreShownWithTheServersStateAndViewersCannotChange()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				// the agent cache's first refresh pass must not reset LastServerCallError under the test
				StandIn.WaitForFirstRefresh( standIn.CEServer.AgentData );
				Dialogs dialogs;
				using( dialogs = new Dialogs( form => Dialogs.Click( form, "OK" ) ) )
				{
					// an agent moved to a data source that has no such agent: refused, shown, read again
					using( Form form = Dialogs.Show<Form>( standIn.CEServer.frmAgentDatasources ) )
					{
						Enter( Select( form, Datasources, "Branch1", "DATA" ), "DatasourceName", "Branch2" );
						Application.DoEvents();
						Assert.Equal( "Branch1", ( (CDSAgent)Node( form, Datasources, "Branch1", "DATA" ).Tag ).DatasourceName );
						Assert.Null( Node( form, Datasources, "Branch2" ) );
						form.Close();
					}
					Assert.Single( dialogs.Seen );

					// an activity another user stopped meanwhile: refused, shown, both lists read again
					using( Form form = Dialogs.Show<Form>( standIn.CEServer.frmAgentActivities ) )
					{
						standIn.LogOnAgain().AgentData.StopAgentActivity( 1 );
						SelectRows( form, "lvCurrent", "1" );
						Dialogs.Press( form, "btnStop" );
						Assert.Equal( 2, dialogs.Seen.Count );
						Assert.Null( Dialogs.Item( Dialogs.Find<ListView>( form, "lvCurrent" ), "1" ) );
						Assert.Equal( 3, Dialogs.Find<ListView>( form, "lvPast" ).Items.Count );
						form.Close();
					}
				}
				string title = Messages.GetString( "frmAgentDatasources", "ServerError" );
				Assert.All( dialogs.Seen, seen => Assert.StartsWith( "MessageBoxForm: " + title, seen ) );

				// a user with AgentView and without AgentEdit sees the agents but cannot change them
				CEServer viewer = standIn.LogOnAgain( "jsmith", "jsmith" );
				using( Form form = Dialogs.Show<Form>( viewer.frmAgentDatasources ) )
				{
					Assert.False( Dialogs.Find<PropertyGrid>( form, "pgAgent" ).Enabled );
					form.Close();
				}
				using( Form form = Dialogs.Show<Form>( viewer.frmAgentActivities ) )
				{
					Assert.Equal( 2, Dialogs.Find<ListView>( form, "lvCurrent" ).Items.Count );
					Assert.False( Dialogs.Find<Button>( form, "btnRun" ).Enabled );
					Assert.False( Dialogs.Find<Button>( form, "btnStop" ).Enabled );
					form.Close();
				}
			}
		}
	}
}
