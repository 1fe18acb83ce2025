// Stand-in for the product's enterprise server (not the real server): the report-definition
// service - report definitions, folders, schedules and report groups, read and written in bulk.
// Its state is ReportState, read from the seed's <ReportState> element.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmReportDefinition;

namespace StubServer
{
	/// <summary>
	/// The report-definition service's section of the store. A document (report definition,
	/// folder, schedule, report group) is known by its path and name; its key's id is kept as sent,
	/// or numbered after the highest one when it has none or one already taken. The includes let
	/// the seed name the busy-hour and key subclasses with xsi:type.
	/// </summary>
	[XmlInclude(typeof(WmStoredSummary)), XmlInclude(typeof(WmRemoteStoredBH)), XmlInclude(typeof(WmNonStoredBH))]
	[XmlInclude(typeof(WmReportDefPk)), XmlInclude(typeof(WmSchedulePk)), XmlInclude(typeof(ReportGroupPk)), XmlInclude(typeof(WmFolderKey))]
	public class ReportState
	{
		public List<WmReportDefValue> reportDefs = new List<WmReportDefValue>();
		public List<Folder> folders = new List<Folder>();
		public List<WmScheduleValue> schedules = new List<WmScheduleValue>();
		public List<ReportGroup> reportGroups = new List<ReportGroup>();

		/// <summary>
		/// Adds documents (all or none) to a list: each needs a name, and a path and name not there
		/// yet. keyOf reads a document's key; setKey gives a new key to a document without one.
		/// </summary>
		public static void AddAll<T, K>(List<T> list, T[] documents, Func<T, K> keyOf, Action<T, K> setKey, string what)
			where T : Document
			where K : WmDocumentForeignKey, new()
		{
			List<T> added = new List<T>();
			foreach (T d in documents ?? new T[0])
			{
				if (d.name == null || d.name.Trim().Length == 0)
					throw Store.Fault("InvalidValue", what + " name must not be blank.");
				if (list.Concat(added).Any(x => x.path == d.path && x.name == d.name))
					throw Store.Fault("DuplicateObject", what + " " + d.path + "/" + d.name + " already exists.");
				added.Add(d);
			}
			foreach (T d in added)
			{
				K key = keyOf(d);
				List<int> ids = list.Select(x => keyOf(x)).Where(k => k != null).Select(k => k.id).ToList();
				if (key == null || key.id <= 0 || ids.Contains(key.id))
				{
					if (key == null)
					{
						key = new K();
						setKey(d, key);
					}
					key.id = ids.Count == 0 ? 1 : ids.Max() + 1;
				}
				list.Add(d);
			}
		}
	}

	/// <summary>
	/// The service at /axis/services/WmReportDefinition.
	/// </summary>
	[WebService(Namespace = WmReportDefinition.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmReportDefinition : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/report";

		#region Report definitions
		/// <summary>
		/// All report definitions; with none defined the answer is the NoReportDefinitions fault,
		/// which the client's transfer takes as a warning, not an error.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllReportDefsReturn")]
		public WmReportDefValue[] getAllReportDefs()
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
			{
				if (state.reportDefs.Count == 0)
					throw Store.Fault("NoReportDefinitions", "No report definitions are defined.");
				return state.reportDefs.ToArray();
			}
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createAllRepDefs(WmReportDefValue[] in0)
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
				ReportState.AddAll(state.reportDefs, in0, r => r.reportDefPk, (r, k) => r.reportDefPk = k, "Report definition");
		}
		#endregion

		#region Folders
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllFoldersReturn")]
		public Folder[] getAllFolders()
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
				return state.folders.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createAllFolders(Folder[] in0)
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
				ReportState.AddAll(state.folders, in0, f => f.folderPk, (f, k) => f.folderPk = k, "Folder");
		}
		#endregion

		#region Schedules
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("getAllSchedulesReturn")]
		public WmScheduleValue[] getAllSchedules()
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
				return state.schedules.ToArray();
		}

		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void createAllSchedules(WmScheduleValue[] in0)
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
				ReportState.AddAll(state.schedules, in0, s => s.schedulePk, (s, k) => s.schedulePk = k, "Schedule");
		}
		#endregion

		#region Report groups
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("exportReportGroupsReturn")]
		public ReportGroup[] exportReportGroups()
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
				return state.reportGroups.ToArray();
		}

		/// <summary>
		/// Adds report groups (all or none); each report of a group must be a defined report
		/// definition (same path and name), else the NoReportDefinitions fault.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void importReportGroups(ReportGroup[] in0)
		{
			ReportState state = Store.Section<ReportState>();
			lock (state)
			{
				foreach (ReportGroup g in in0 ?? new ReportGroup[0])
				{
					foreach (Document report in g.reports ?? new Document[0])
					{
						if (!state.reportDefs.Exists(r => r.path == report.path && r.name == report.name))
							throw Store.Fault("NoReportDefinitions", "Report group " + g.name + ": report " + report.path + "/" + report.name + " is not defined.");
					}
				}
				ReportState.AddAll(state.reportGroups, in0, g => g.reportGroupPk, (g, k) => g.reportGroupPk = k, "Report group");
			}
		}
		#endregion
	}
}
