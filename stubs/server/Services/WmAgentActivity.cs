// Stand-in for the product's enterprise server (not the real server): the agent-activity service
// (current and past activities of the collection agents, running and cancelling them, their logs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmAgentActivity;

namespace StubServer
{
	#region State

	/// <summary>
	/// The agents' activities: those still current, those ended, and the log of their runs.
	/// </summary>
	public class AgentActivityState
	{
		public List<WmCurrentAgentActivity> current = new List<WmCurrentAgentActivity>();
		public List<WmPastAgentActivity> past = new List<WmPastAgentActivity>();
		public List<WmAgentActivityLog> logs = new List<WmAgentActivityLog>();
	}

	#endregion

	/// <summary>
	/// The agent-activity service at /axis/services/WmAgentActivity.
	/// </summary>
	[WebService(Namespace = WmAgentActivity.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmAgentActivity : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/agent";

		/// <summary>How the activities' times are written.</summary>
		public const string TimeFormat = "yyyy-MM-dd HH:mm:ss";

		public const string Running = "RUNNING";
		public const string Completed = "COMPLETED";
		public const string Failed = "FAILED";
		public const string Cancelled = "CANCELLED";

		#region Helpers

		/// <summary>
		/// The current and past activities as they are now; for the agent statistics.
		/// </summary>
		public static void Snapshot(out WmCurrentAgentActivity[] current, out WmPastAgentActivity[] past)
		{
			AgentActivityState state = Store.Section<AgentActivityState>();
			lock (state)
			{
				current = state.current.ToArray();
				past = state.past.ToArray();
			}
		}

		private static string Now()
		{
			return DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture);
		}

		private static int ToInt(string text)
		{
			int value;
			return int.TryParse(text, out value) ? value : 0;
		}

		private static WmCurrentAgentActivity Find(AgentActivityState state, int activityId)
		{
			WmCurrentAgentActivity found = state.current.Find(a => a.activityId == activityId);
			if (found == null)
				throw Store.Fault("ObjectNotFound", "activity " + activityId + " is not current");
			return found;
		}

		private static void Log(AgentActivityState state, WmCurrentAgentActivity activity, string type, string text)
		{
			int run = ToInt(activity.currentRun);
			WmAgentActivityLog entry = new WmAgentActivityLog();
			entry.activityId = activity.activityId;
			entry.runNumber = run;
			entry.attempt = ToInt(activity.currentAttempt);
			entry.entryNumber = state.logs.FindAll(l => l.activityId == activity.activityId && l.runNumber == run).Count + 1;
			entry.messageType = type;
			entry.messageText = text;
			entry.timeStamp = Now();
			state.logs.Add(entry);
		}

		#endregion

		#region Activities

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getCurrentAgentActivitiesReturn")]
		public WmCurrentAgentActivity[] getCurrentAgentActivities()
		{
			AgentActivityState state = Store.Section<AgentActivityState>();
			lock (state)
				return state.current.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getPastAgentActivitiesReturn")]
		public WmPastAgentActivity[] getPastAgentActivities()
		{
			AgentActivityState state = Store.Section<AgentActivityState>();
			lock (state)
				return state.past.ToArray();
		}

		/// <summary>
		/// Starts a new run of each activity: it becomes RUNNING and its log tells so.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void runAgentActivities(int[] in0)
		{
			AgentActivityState state = Store.Section<AgentActivityState>();
			lock (state)
			{
				List<WmCurrentAgentActivity> activities = new List<WmCurrentAgentActivity>();
				foreach (int activityId in in0)
					activities.Add(Find(state, activityId));
				foreach (WmCurrentAgentActivity activity in activities)
				{
					activity.state = Running;
					activity.currentRun = (ToInt(activity.currentRun) + 1).ToString();
					activity.currentAttempt = "1";
					activity.startTime = Now();
					activity.activeTime = activity.startTime;
					activity.endTime = null;
					Log(state, activity, "INFO", "Run " + activity.currentRun + " of " + activity.agentType + " for " + activity.entity + " on " + activity.dataSource + " started");
				}
			}
		}

		/// <summary>
		/// Ends each activity: it leaves the current list for the past list as CANCELLED.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void cancelAgentActivities(int[] in0)
		{
			AgentActivityState state = Store.Section<AgentActivityState>();
			lock (state)
			{
				List<WmCurrentAgentActivity> activities = new List<WmCurrentAgentActivity>();
				foreach (int activityId in in0)
					activities.Add(Find(state, activityId));
				foreach (WmCurrentAgentActivity activity in activities)
				{
					Log(state, activity, "INFO", "Run " + activity.currentRun + " cancelled");
					WmPastAgentActivity ended = new WmPastAgentActivity();
					ended.activityId = activity.activityId;
					ended.agentType = activity.agentType;
					ended.dataSource = activity.dataSource;
					ended.entity = activity.entity;
					ended.monitorLabel = activity.monitorLabel;
					ended.runNumber = ToInt(activity.currentRun);
					ended.attempt = ToInt(activity.currentAttempt);
					ended.startTime = activity.startTime;
					ended.endTime = Now();
					ended.state = Cancelled;
					ended.finalMessage = "Cancelled";
					state.past.Add(ended);
					state.current.Remove(activity);
				}
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAgentActivityLogReturn")]
		public WmAgentActivityLog[] getAgentActivityLog(int in0, int in1)
		{
			AgentActivityState state = Store.Section<AgentActivityState>();
			lock (state)
				return state.logs.FindAll(l => l.activityId == in0 && l.runNumber == in1).ToArray();
		}

		#endregion
	}
}
