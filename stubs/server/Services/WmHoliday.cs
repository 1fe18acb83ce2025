// Stand-in for the product's enterprise server (not the real server): the holiday service
// (holiday dates as yyyy-MM-dd strings).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace StubServer
{
	#region State

	/// <summary>
	/// The holiday dates, yyyy-MM-dd.
	/// </summary>
	public class HolidayState
	{
		[XmlArrayItem("date")]
		public List<string> holidays = new List<string>();
	}

	#endregion

	/// <summary>
	/// The holiday service at /axis/services/WmHoliday.
	/// </summary>
	[WebService(Namespace = WmHoliday.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmHoliday : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/holidays";

		private static void CheckDate(string date)
		{
			DateTime parsed;
			if (!DateTime.TryParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
				throw Store.Fault("InvalidValue", "\"" + date + "\" is not a yyyy-MM-dd date");
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getHolidaysReturn")]
		public string[] getHolidays()
		{
			HolidayState state = Store.Section<HolidayState>();
			lock (state)
			{
				List<string> holidays = new List<string>(state.holidays);
				holidays.Sort(StringComparer.Ordinal);
				return holidays.ToArray();
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void addHolidays(string[] in0)
		{
			HolidayState state = Store.Section<HolidayState>();
			lock (state)
			{
				foreach (string date in in0)
				{
					CheckDate(date);
					if (state.holidays.Contains(date) || Array.IndexOf(in0, date) != Array.LastIndexOf(in0, date))
						throw Store.Fault("DuplicateObject", "holiday " + date + " already exists");
				}
				state.holidays.AddRange(in0);
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void removeHolidays(string[] in0)
		{
			HolidayState state = Store.Section<HolidayState>();
			lock (state)
			{
				foreach (string date in in0)
					if (!state.holidays.Contains(date))
						throw Store.Fault("ObjectNotFound", "holiday " + date + " does not exist");
				foreach (string date in in0)
					state.holidays.Remove(date);
			}
		}
	}
}
