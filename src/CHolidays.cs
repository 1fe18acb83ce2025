using System;
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Provides access to the holiday definition web service.
	/// </summary>
	public class CHolidays : CBaseServiceAPI
	{
		/// <summary>
		/// Every call below goes to the holiday service with a 15-minute timeout (900000 ms).
		/// </summary>
		public WmHolidaySessionService _HSS;
		private CEServer _eServer = null;

		public CHolidays( CEServer server ) : base( server )
		{
			_eServer = server;

			_HSS = new WmHolidaySessionService();
			_HSS.Url = _eServer.HolidayDefinitionURL;
			_HSS.Timeout = 900000;
			// The same credentials as the server are reused, and PreAuthenticate sends them with
			// the first request.
			_HSS.Credentials = _eServer.NetworkCredentials;
			_HSS.PreAuthenticate = true;
		}

		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// There is Nothing Cached out here to refresh..!
		/// </summary>
		protected override void RefreshCache() 
		{
		}

		/// <summary>
		/// There is Nothing Cached out here to refresh..!
		/// </summary>
		public override void ClearCache() 
		{
		}

		#region Holiday Definitions

		/// <summary>
		/// Gets a list of Holidays defined in the system.
		/// In date, with time set to zero.
		/// </summary>
		[
		Category("Holiday Definition"), 
		Browsable(true), 
		Description("List of Holidays"), 
		ReadOnly(true)
		]
		public string[] GetHolidayDefinitions
		{
			get
			{
				try
				{
					return _HSS.getHolidays();
				}
				catch( System.Exception e )
				{
					// Rethrowing with "throw e" resets the stack trace to this line. Callers see
					// the service exception with no local handling.
					throw e;
				}
			}
		}



		/// <summary>
		/// Adds string of holidays to system. In this format yyyy-MM-dd. This is not a very useful parameter.
		/// </summary>
		/// <param name="dt">array of string in holiday in this format yyyy-MM-dd. </param>
		[
		Category("Holiday Definition"), 
		Browsable(true), 
		Description("List of Holidays"), 
		ReadOnly(true)
		]
		public void AddHolidays( string[] dt )
		{
			try
			{
				// Dates are expected as strings in yyyy-MM-dd form, and they are passed to the
				// service exactly as given.
				_HSS.addHolidays( dt );
			}
			catch( System.Exception e )
			{
				throw e;
			}
		}

		/// <summary>
		/// Removes a string of holidays from system. In this format yyyy-MM-dd. This is not a very useful parameter.
		/// </summary>
		/// <param name="dt">array of string in holiday in this format yyyy-MM-dd. </param>
		[
		Category("Holiday Definition"), 
		Browsable(true), 
		Description("List of Holidays"), 
		ReadOnly(true)
		]
		public void RemoveHolidays( string[] dt )
		{
			try
			{
				_HSS.removeHolidays( dt );
			}
			catch( System.Exception e )
			{
				throw e;
			}
		}
		#endregion
	}
}
