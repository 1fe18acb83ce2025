using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Windows.Forms;
using StubServer;

// The tests share Application.OpenForms (Dialogs answers what is shown) and WinForms under Mono:
// one test at a time.
[assembly: Xunit.CollectionBehavior( DisableTestParallelization = true )]

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// A stand-in server of the test's own, with a CEServer logged on to it as the host does.
	/// </summary>
	public sealed class StandIn : IDisposable
	{
		public Launcher Server;
		public CEServer CEServer;

		/// <summary>
		/// Starts a stand-in with the seed file (the shipped seed unless given) and logs the user on
		/// through the host's logon sequence; fails the test with the logon message when refused.
		/// </summary>
		public static StandIn LogOn( string seed = null, string user = "admin", string password = "admin" )
		{
			StandIn standIn = new StandIn();
			standIn.Server = Launcher.Start( seed ?? Seeds.Shipped );
			standIn.CEServer = new CEServer( user, password, standIn.Server.Root );
			string message;
			if( !AdminHost.Program.Logon( standIn.CEServer, "127.0.0.1", out message ) )
			{
				standIn.Dispose();
				throw new InvalidOperationException( "logon refused: " + message );
			}
			return standIn;
		}

		/// <summary>
		/// A second client of the same stand-in, as another user of the server would be.
		/// </summary>
		public CEServer LogOnAgain( string user = "admin", string password = "admin" )
		{
			CEServer other = new CEServer( user, password, Server.Root );
			string message;
			if( !AdminHost.Program.Logon( other, "127.0.0.1", out message ) )
				throw new InvalidOperationException( "logon refused: " + message );
			return other;
		}

		public void Dispose()
		{
			if( CEServer != null && CEServer.Data != null )
				CEServer.Disconnect();
			Server.Stop();
		}

		/// <summary>
		/// Waits until what the client reads in the background makes the condition true; fails
		/// the test after a minute.
		/// </summary>
		public static void WaitFor( Func<bool> condition )
		{
			DateTime deadline = DateTime.Now.AddSeconds( 60 );
			while( !condition() )
			{
				Xunit.Assert.True( DateTime.Now < deadline, "timed out" );
				System.Threading.Thread.Sleep( 100 );
			}
		}

		/// <summary>
		/// Waits until the first pass of each cache refresh that Connect starts is over. Mono's
		/// sockets can leave the answer to an async read unread while other reads are under way
		/// (seen: the answer stays in the socket), so a test of async reads starts them after.
		/// </summary>
		public static void WaitForFirstRefresh( params CBaseServiceAPI[] services )
		{
			FieldInfo count = typeof( CBaseServiceAPI ).GetField( "_refreshCount", BindingFlags.NonPublic | BindingFlags.Instance );
			foreach( CBaseServiceAPI service in services )
				WaitFor( () => (int)count.GetValue( service ) > 0 );
		}
	}

	/// <summary>
	/// Seed files for the stand-ins: the shipped one, or a variant of it made by the test.
	/// </summary>
	public static class Seeds
	{
		public const string Shipped = "seeds/seed.xml";

		/// <summary>
		/// Writes a copy of the shipped seed, changed by edit, to a temporary file and returns its path.
		/// </summary>
		public static string Edit( Action<XmlDocument> edit )
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( Shipped );
			edit( doc );
			string path = Path.Combine( Path.GetTempPath(), "seed-" + Guid.NewGuid().ToString( "N" ) + ".xml" );
			doc.Save( path );
			return path;
		}

		/// <summary>
		/// Removes every node the XPath selects.
		/// </summary>
		public static void Remove( XmlDocument doc, string xpath )
		{
			foreach( XmlNode node in doc.SelectNodes( xpath ) )
				node.ParentNode.RemoveChild( node );
		}
	}

	/// <summary>
	/// Answers the dialogs and message boxes the code under test shows, as a user would: a
	/// WinForms timer on the test's thread keeps running while a modal loop runs, finds each
	/// newly shown form and hands it to the answer.
	/// </summary>
	public sealed class Dialogs : IDisposable
	{
		private Timer _timer = new Timer();
		private List<Form> _answered = new List<Form>();
		public List<string> Seen = new List<string>();

		/// <summary>
		/// Calls answer for every form shown from now on (message boxes included); answer returns
		/// false to leave a form alone.
		/// </summary>
		public Dialogs( Func<Form, bool> answer )
		{
			_timer.Interval = 200;
			_timer.Tick += delegate
			{
				// a form shown again (a dialog in a loop) is answered again
				_answered.RemoveAll( form => !form.Visible || form.IsDisposed );
				foreach( Form form in new List<Form>( OpenForms() ) )
				{
					if( !form.Visible || _answered.Contains( form ) )
						continue;
					if( answer( form ) )
					{
						_answered.Add( form );
						Seen.Add( form.GetType().Name + ": " + form.Text + " " + TextOf( form ) );
					}
				}
			};
			_timer.Start();
		}

		private static IEnumerable<Form> OpenForms()
		{
			foreach( Form form in Application.OpenForms )
				yield return form;
		}

		/// <summary>
		/// The texts a form shows (a message box's message among them).
		/// </summary>
		public static string TextOf( Control control )
		{
			string text = "";
			foreach( Control child in control.Controls )
				text += child.Text + " " + TextOf( child );
			return text.Trim();
		}

		/// <summary>
		/// Clicks the button with the given text on the form, as the user would.
		/// </summary>
		public static bool Click( Control form, string buttonText )
		{
			foreach( Control child in form.Controls )
			{
				Button button = child as Button;
				if( button != null && button.Text.Replace( "&", "" ) == buttonText )
				{
					button.PerformClick();
					return true;
				}
				if( Click( child, buttonText ) )
					return true;
			}
			return false;
		}

		/// <summary>
		/// Shows the editor that the host was handed, as the host does, and lets it load.
		/// </summary>
		public static T Show<T>( object editor ) where T : Form
		{
			T form = (T)editor;
			form.Show();
			Application.DoEvents();
			return form;
		}

		/// <summary>
		/// Selects the items with that text (only these) in the list, as a click on it does.
		/// </summary>
		public static void Select( ListView list, string text )
		{
			foreach( ListViewItem item in list.Items )
				item.Selected = item.Text == text;
			Application.DoEvents();
		}

		/// <summary>
		/// The item of the list with that text, or null.
		/// </summary>
		public static ListViewItem Item( ListView list, string text )
		{
			foreach( ListViewItem item in list.Items )
				if( item.Text == text )
					return item;
			return null;
		}

		/// <summary>
		/// Presses the button with this Name on the form, as the user would, and lets the form
		/// handle what the press does.
		/// </summary>
		public static void Press( Control form, string button )
		{
			Find<Button>( form, button ).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// The message a message box shows (Mono keeps it in a field, not in a child control).
		/// </summary>
		public static string MessageOf( Form box )
		{
			FieldInfo text = box.GetType().GetField( "msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance );
			return text == null ? TextOf( box ) : (string)text.GetValue( box );
		}

		/// <summary>
		/// Answers every message box with Yes (a confirmation) or OK, keeping "title: text" of each.
		/// </summary>
		public static Func<Form, bool> Answer( List<string> messages )
		{
			return delegate( Form form )
			{
				if( form.GetType().Name != "MessageBoxForm" )
					return false;
				messages.Add( form.Text + ": " + MessageOf( form ) );
				return Click( form, "Yes" ) || Click( form, "OK" );
			};
		}

		/// <summary>
		/// Answers every message box with OK (and records it in Seen).
		/// </summary>
		public static Dialogs AnswerMessageBoxes()
		{
			return new Dialogs( form => form.GetType().Name == "MessageBoxForm" && Click( form, "OK" ) );
		}

		/// <summary>
		/// The items a combo box lists.
		/// </summary>
		public static object[] Items( ComboBox box )
		{
			object[] items = new object[box.Items.Count];
			box.Items.CopyTo( items, 0 );
			return items;
		}

		/// <summary>
		/// The mapping service of the stand-in, reached as the client reaches it, for reading
		/// what the server holds.
		/// </summary>
		public static WmEnterpriseMappingSessionService Proxy( StandIn standIn )
		{
			return new WmEnterpriseMappingSessionService { Url = standIn.CEServer.EntDataServiceURL, Credentials = standIn.CEServer.NetworkCredentials };
		}

		/// <summary>
		/// The control with this Name on the form, at any depth.
		/// </summary>
		public static T Find<T>( Control form, string name ) where T : Control
		{
			Control[] found = form.Controls.Find( name, true );
			return found.Length == 0 ? null : found[0] as T;
		}

		public void Dispose()
		{
			_timer.Stop();
			_timer.Dispose();
		}
	}
}
