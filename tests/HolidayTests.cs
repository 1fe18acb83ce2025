/*
 * Tests of the holiday editor, run the way a user drives it: a date picker and an Add button put
 * dates in, and a list selection and a Remove button take them out. Each test checks the server's
 * list through a fresh CHolidays or a new logon, rather than through the form's own list. Refused
 * changes must show one message box each, after which the form shows the server's list again. A
 * user without edit rights must still see the dates, with both buttons disabled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace IxveMex.syvoVex.Editors_v4.Tests
{
	/// <summary>
	/// J14: the holidays, through frmHollidays and the CHolidays it uses.
	/// </summary>
	public class HolidayTests
	{
		/// <summary>
		/// The list box's items in the order they are shown, so assertions check what the user
		/// sees.
		/// </summary>
		private static List<string> Dates( Form form )
		{
			List<string> dates = new List<string>();
			foreach( object item in Dialogs.Find<ListBox>( form, "lstHolidays" ).Items )
				dates.Add( (string)item );
			return dates;
		}

		private static void Add( Form form, DateTime date )
		{
			Dialogs.Find<DateTimePicker>( form, "dtpHoliday" ).Value = date;
			Dialogs.Find<Button>( form, "btnAdd" ).PerformClick();
		}

		/// <summary>
		/// Clears the selection first so only this date is removed; the date must be listed,
		/// because IndexOf gives -1 otherwise.
		/// </summary>
		private static void Remove( Form form, string date )
		{
			ListBox list = Dialogs.Find<ListBox>( form, "lstHolidays" );
			list.ClearSelected();
			list.SetSelected( list.Items.IndexOf( date ), true );
			Dialogs.Find<Button>( form, "btnRemove" ).PerformClick();
		}

		[Fact]
		public void TwoDatesAddedAndOneRemovedLeaveTheOtherOnTheServer()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				using( Form form = Dialogs.Show<Form>( standIn.CEServer.frmHollidays ) )
				{
					// The time of day must be dropped: the Remove below looks for plain
					// "2027-03-01".
					Add( form, new DateTime( 2027, 3, 1, 14, 30, 0 ) );
					Add( form, new DateTime( 2027, 4, 2 ) );
					Remove( form, "2027-03-01" );
					form.Close();
				}

				string[] dates = new CHolidays( standIn.LogOnAgain() ).GetHolidayDefinitions;
				Assert.Equal( new string[] { "2025-01-01", "2025-12-25", "2026-01-01", "2027-04-02" }, dates );
			}
		}

		[Fact]
		public void DatesGoAsYyyyMmDdAndRefusalsAreShownWithTheServersList()
		{
			using( StandIn standIn = StandIn.LogOn() )
			{
				Dialogs dialogs;
				// Kept so the finally block restores it even if Add throws; otherwise th-TH would
				// stay set on this thread.
				CultureInfo culture = Thread.CurrentThread.CurrentCulture;
				using( dialogs = new Dialogs( form => Dialogs.Click( form, "OK" ) ) )
				using( Form form = Dialogs.Show<Form>( standIn.CEServer.frmHollidays ) )
				{
					try
					{
						// the picked date goes in the Gregorian calendar whatever the user's culture
						Thread.CurrentThread.CurrentCulture = new CultureInfo( "th-TH" );
						Add( form, new DateTime( 2027, 5, 5 ) );
					}
					finally
					{
						Thread.CurrentThread.CurrentCulture = culture;
					}
					Assert.Contains( "2027-05-05", Dates( form ) );
					Assert.Empty( dialogs.Seen );

					// a date the server holds already: refused, shown, and the list stays the server's
					Add( form, new DateTime( 2025, 12, 25 ) );
					Assert.Single( dialogs.Seen );
					// 3 seed dates + 2027-05-05 = 4, so the duplicate was not added twice.
					Assert.Equal( 4, Dates( form ).Count );

					// a date another user removed meanwhile: refused, and the list is read again
					new CHolidays( standIn.LogOnAgain() ).RemoveHolidays( new string[] { "2025-01-01" } );
					Remove( form, "2025-01-01" );
					Assert.Equal( 2, dialogs.Seen.Count );
					Assert.Equal( new string[] { "2025-12-25", "2026-01-01", "2027-05-05" }, Dates( form ) );
					form.Close();
				}
				Assert.All( dialogs.Seen, seen => Assert.StartsWith( "MessageBoxForm: Server Error", seen ) );

				// a user without HolidayEdit sees the dates but cannot change them
				using( Form form = Dialogs.Show<Form>( standIn.LogOnAgain( "jsmith", "jsmith" ).frmHollidays ) )
				{
					// 3 = 4 - the 2025-01-01 removed by the other logon.
					Assert.Equal( 3, Dates( form ).Count );
					Assert.False( Dialogs.Find<Button>( form, "btnAdd" ).Enabled );
					Assert.False( Dialogs.Find<Button>( form, "btnRemove" ).Enabled );
					form.Close();
				}
			}
		}
	}
}
