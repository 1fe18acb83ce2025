/*
 * Moves a server's configuration between servers through one XML file. Export writes sections such
 * as data sources, security, folders, entities, UDCs, mappings and report objects as child
 * elements of an AdminTool root; import reads the same file back and hands each top-level element
 * to a matching section handler. StartImport and StartExport queue the work on a thread-pool
 * thread and block on a modal ProgressWindow, which the worker drives through IProgressCallback
 * and ends with End. The handlers share instance state: the reader or writer position,
 * _processCount and _processTotal for the bar, _tArgs for progress text, _lStruct for log entries,
 * and the TransmitStruct options, whose SelectedDS shrinks when a data source fails so later
 * sections drop its data. Web service proxies are built on first use and kept for the life of the
 * object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

using IxveMex.syvoVex.Editors_v4.WebServices;
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
using IxveMex.syvoVex.Editors_v4.WebServices.WmReportDefinition;
using IxveMex.syvoVex.Editors_v4.WebServices.WmMyProspectPage;
using IxveMex.syvoVex.Editors_v4.WebServices.WmRemoteAutoDownload;
using IxveMex.syvoVex.Editors_v4.WebServices.WmAgentActivity;
using IxveMex.syvoVex.Editors_v4.WebServices.GroupLevelAccess;
using WmReportDefinition = IxveMex.syvoVex.Editors_v4.WebServices.WmReportDefinition;
using WmMyProspectPage = IxveMex.syvoVex.Editors_v4.WebServices.WmMyProspectPage;
using WmRemoteAutoDownload = IxveMex.syvoVex.Editors_v4.WebServices.WmRemoteAutoDownload;
using GroupLevelAccess = IxveMex.syvoVex.Editors_v4.WebServices.GroupLevelAccess;
using EnterpriseUdcField = IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping.EnterpriseUdcField;
using WmApiEntity = IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping.WmApiEntity;
using ReportGroup = IxveMex.syvoVex.Editors_v4.WebServices.WmReportDefinition.ReportGroup;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
    /// <summary>
    /// One instance serves one run at a time. StartImport and StartExport reset the shared fields
    /// (_tArgs, _lStruct, _processCount, callback and, for import, tStruct), and every section
    /// handler and helper below reads and overwrites them on the worker thread. Progress text, log
    /// entries and abort checks all pass through these fields rather than through parameters, so a
    /// helper called outside a run finds them unset or holding the previous run's values.
    /// </summary>
    public class CTransmitData : TransmitBase
    {
        #region Enumerations

        public enum eSeverity
        {
            Information,
            Warning,
            Error,
        }

        /// <summary>
        /// None means the configured value has not been read yet. ExportSerializationType replaces
        /// it on first access with the parsed appSettings value, or with Local when parsing fails.
        /// </summary>
        private enum SerializationType
        {
            None = 0,
            Local,
            Server,
        }

        #endregion

        #region Structures

        /// <summary>
        /// A single log record that is reused for every entry. Handlers overwrite Method and
        /// Description before each WriteLog and leave the rest alone, so a field a handler does not
        /// set keeps the text from the previous entry. WriteLog builds its line from Method and
        /// Description.
        /// </summary>
        public struct LogStruct
        {
            public string Method;
            public string Source;
            public string Description;
        }

        /// <summary>
        /// Import options chosen by the caller, plus working state that changes during the run.
        /// SelectedDS is the allow-list that ImportDS checks by name. ImportDSRemove replaces it
        /// with a shorter array whenever a data source cannot be created, configured or reached, so
        /// every later section silently drops data that belongs to that source.
        /// </summary>
        public class TransmitStruct
        {
            /// <summary>
            /// Filled by DoServersImport and keyed by server name. Hashtable.Add throws on a
            /// repeated name; DoServersImport logs that and drops the second entry.
            /// </summary>
            public Hashtable    ServersImported;
            /// <summary>
            /// Name matching against this array is exact and case-sensitive in ImportDS and
            /// GetImportDSByName. Null entries are ignored by both and are removed by
            /// ImportDSRemove.
            /// </summary>
            public CDatasource[]      SelectedDS;
            public bool         IncludeUserAccounts;
            public bool         IncludeDataSources;
            public bool         IncludeEntities;
            public bool         IncludeFields;
            public bool         IncludeEquivalencies;
            public bool         IncludeRptDefinitions;
            public bool         IncludeSchedules;
            public bool         IncludeEntityData;
            public bool         IncludeFolders;
            public bool         IncludeRemoteAutoDownload;
            public bool         IncludeUDCs;
            /// <summary>
            /// These three flags gate the report group, enterprise UDC field and entity
            /// relationship sections. Like the flags above, they stay false unless the caller sets
            /// them, so those sections are skipped by default.
            /// </summary>
            public bool         IncludeReportGroups                 = false;
            public bool         IncludeEnterpriseUdcFields          = false;
            public bool         IncludeEntityRelationships          = false;
        }

        #endregion

        #region Constants
        /// <summary>
        /// Used only to timestamp the log lines that DoProspectPagesExport writes around its server
        /// call and file write.
        /// </summary>
        private const string DATE_FORMAT = "MM/dd/YY HH:mm:ss:fffffff";
        #endregion

        #region Class Variables
        #region Export/Import parameters
        private LogStruct              _lStruct;
        /// <summary>
        /// Each section handler advances _processCount by one or two before it reports, and
        /// GetPercentage(_processCount, _processTotal) turns that into the bar position. Import
        /// sets the total to 20, so one step is 5 percent. Export sets it to 100, so one step is 1
        /// percent.
        /// </summary>
        private int                    _processTotal;
        private int                    _processCount;
        /// <summary>
        /// For import, this is set through XmlFile, which insists that the file exists. StartExport
        /// assigns the field directly so that a new file can be created at that path.
        /// </summary>
        private string                 _xmlFile;
        private CEServer               _eServer;
        /// <summary>
        /// Assigned only by StartImport. The import handlers read it, and so do CheckForRemoteDS,
        /// ImportRADRemove and CheckImportDSActivity, so these helpers depend on an import having
        /// started.
        /// </summary>
        private TransmitStruct         tStruct;
        /// <summary>
        /// Set to the ProgressWindow at the start of DoImportProcess or DoExportProcess.
        /// OnProgressStatus and every IsAborting check dereference it, so code that reports
        /// progress must run inside one of those workers.
        /// </summary>
        private IProgressCallback      callback;

        /// <summary>
        /// These proxies stay null until their property (RDSS, PPSS, RADSS, GLAMRS, EMSS) is first
        /// read. From then on the same proxy, with its URL, credentials and timeout, is reused for
        /// every later call on this instance.
        /// </summary>
        private WmReportDefinitionSessionService   _RDSS            = null;
        private WmMyProspectPageSessionService     _PPSS            = null;
        private WmRemoteAutoDownloadSessionService _RADSS           = null;
        private GroupLevelAccessManagerRemoteService _GLAMRS        = null;
        private WmEnterpriseMappingSessionService  _EMSS           = null;
        /// <summary>
        /// One progress record shared by every step. Each handler changes some of its fields and
        /// passes it to OnProgressStatus, so fields it does not touch, such as Title or SubTitle,
        /// keep earlier text. StartImport and DoExportProcess each create a fresh one, and the
        /// handlers need it to exist before they run.
        /// </summary>
        private CTransmitProgressEventArgs _tArgs                   = null;

        /// <summary>
        /// Path that every WriteLog writes to. It is null until LogFile is assigned.
        /// </summary>
        private String                  _logFile                    = null;
        /// <summary>
        /// Import sets this true once the read loop ends, whether every section was processed or
        /// the user cancelled. Export sets it only after every section was written and saved. An
        /// exception that reaches the worker's catch leaves it false, and StartImport or
        /// StartExport returns that value.
        /// </summary>
        private Boolean                 _processCompleted           = false;
	    #endregion
        /// <summary>
        /// A cache for ExportSerializationType, so the appSettings lookup happens once per instance
        /// unless the stored value is None.
        /// </summary>
        private SerializationType       _exportSerializationType    = SerializationType.None;

        private readonly string _className = typeof(CTransmitData).Name;

        /// <summary>
        /// Holds entities read with IsDefined set, waiting to be marked defined and enabled on this
        /// server. DoEntityFieldsImport fills it, and it is emptied by whichever of
        /// DoEntityFieldsImport or DoEquivalenciesImport calls DefineImportedEntities.
        /// </summary>
        private ArrayList               _entitiesToDefine           = new ArrayList();
        #endregion 

        /// <summary>
        /// Subscribes to the security data's error and progress events, so that failures and
        /// progress raised by SecurityData during a run reach this log and this progress window.
        /// The subscription is made once per instance, so a later run on the same instance keeps
        /// receiving these events.
        /// </summary>
        public CTransmitData(CEServer eServer)
        {
            _eServer = eServer;
            _eServer.SecurityData.TransmitError     += new CSecurity.TransmitErrorHandler(securityData_TransmitError);
            _eServer.SecurityData.ProgressStatus    += new CSecurity.ProgressStatusHandler(SecurityData_ProgressStatus);
        }
        #region Properties
        /// <summary>
        /// The setter stores the path before it checks it. A missing file therefore throws
        /// FileNotFoundException, yet the field keeps the new path afterwards.
        /// </summary>
        public String XmlFile
        {
            get { return _xmlFile; }
            set 
            { 
                _xmlFile = value;
                FileInfo fileInfo = new FileInfo(_xmlFile);
                if (!fileInfo.Exists)
                {
                    throw new FileNotFoundException();
                }
            }
        }
        
        /// <summary>
        /// Names the log from the current local date and then the time down to the second, with no
        /// separator between them: ExportLog_, eight date digits, six time digits and .log. Two
        /// calls within the same second therefore choose the same file. Assigning LogFile creates
        /// the file if it is missing.
        /// </summary>
        private void GenerateNewLogFileInfo()
        {             
            LogFile = Path.Combine(ExportLogPath,
                String.Format("ExportLog_{0}{1}{2}", DateTime.Now.ToString("yyyyMMdd"), DateTime.Now.ToString("HHmmss"), ".log"));
        }

        /// <summary>
        /// Creates the file with a banner line only when it does not exist. An existing file is
        /// left untouched, so a repeated path keeps its earlier entries.
        /// </summary>
        public String LogFile
        {
            get { return _logFile; }
            set 
            {
                _logFile = value;
                FileInfo fileInfo = new FileInfo(_logFile);
                if (!fileInfo.Exists)
                {
                    using (StreamWriter sw = fileInfo.CreateText())
                    {
                        sw.WriteLine("**********ADMIN TOOL**********");
                        sw.Flush();
                        sw.Close();
                    }
                }
                fileInfo = null;
            }
        }

        /// <summary>
        /// Reads ExportSerialization from appSettings and caches the result. Matching ignores case,
        /// so "server" gives Server. A missing key makes Enum.Parse throw on null, and an unknown
        /// name throws too; both fall back to Local. A configured value of None is parsed back to
        /// None, so the lookup repeats on every access.
        /// </summary>
        private SerializationType ExportSerializationType
        {
            get
            {
                if (_exportSerializationType == SerializationType.None)
                {
                    string serializationTypeValue = System.Configuration.ConfigurationSettings.AppSettings["ExportSerialization"];

                    try
                    {
                        _exportSerializationType = (SerializationType)Enum.Parse(typeof(SerializationType), serializationTypeValue, true);
                    }
                    catch
                    {
                        _exportSerializationType = SerializationType.Local;
                    }
                }
                return _exportSerializationType;
            }
        }
        #endregion

        #region Import Methods

        /// <summary>
        /// Reads the first Datasources element of an export file and returns its entries keyed by
        /// name, with case ignored in both hashing and comparison. A file with no Datasources
        /// element is read to its end and yields an empty collection. Any read or parse failure is
        /// logged and returns null, with the reader closed.
        /// </summary>
        public CDatasources GetImportDataSources(String fileName)
        {
            XmlTextReader xReader = null;
            try
            {
                CDatasources eDS = new CDatasources(new CaseInsensitiveHashCodeProvider(), new CaseInsensitiveComparer());
                xReader = new XmlTextReader(fileName);
                xReader.WhitespaceHandling = WhitespaceHandling.None;
                xReader.MoveToContent();
                while (xReader.Read())
                {
                    // Once the reader is on the opening tag, Read moves to the first child. The
                    // inner loop relies on each Deserialize consuming one whole entry, so that
                    // reaching the Datasources end tag ends the loop.
                    if (xReader.Name == "Datasources")
                    {
                        xReader.Read();
                        while (xReader.NodeType != XmlNodeType.EndElement)
                        {
                            CDatasource ds = new CDatasource();
                            ds.Deserialize(xReader);
                            eDS.Add(ds.Name, ds);
                        }
                        break;
                    }
                }
                xReader.Close();
                return eDS;
            }
            catch (Exception exc)
            {
                WriteLog(exc);
                if (xReader != null)
                {
                    xReader.Close();
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the import on a thread-pool thread and keeps the calling thread in a modal progress
        /// dialog until it closes, then returns the worker's _processCompleted. Assigning XmlFile
        /// throws FileNotFoundException before any work starts if the import file is missing.
        /// LogFile is assigned first, so the log file exists before the worker writes to it.
        /// </summary>
        public Boolean StartImport(String LogFile, String ImportFile, TransmitStruct TransStruct)
        {
            this.LogFile = LogFile;
            this.XmlFile = ImportFile;

            // Clear the cached server
            _eServer.DatasourceData.ClearCache();
            _processCompleted = false;
            _tArgs = new CTransmitProgressEventArgs(this, "Import EA Information", "Import Data Information", "Importing Data Information",1, 100);
            _lStruct = new LogStruct();
            _processCount = 1;
            // With 20 as the total, each step is 5 percent. GetPercentage(3, 20) gives 15. Steps
            // past 20 report more than 100.
            _processTotal = 20;
            // Resets the counts that CompleteMessage reports at the end, so they cover only this
            // run.
            CLogging.ResetCounts();

            tStruct = TransStruct;
            ProgressWindow pw = new ProgressWindow();
            pw.Text = "Import Process";
            // The ProgressWindow goes in as the work item's state object, and the worker casts it
            // to IProgressCallback.
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoImportProcess), pw );
            
            // ShowDialog keeps the caller in the dialog's modal loop while the worker runs.
            // _processCompleted is read only after the dialog has closed.
            pw.ShowDialog();

            return _processCompleted;
        }

        // Controlling thread.
        private void DoImportProcess(object status)
        {
            // The worker for StartImport. It reads the root's children one at a time, hands each
            // to the handler for its name, checks for an abort after every section, and finishes
            // with a summary message. callback is stored in a field so that every handler and
            // helper can report progress and test IsAborting without it being passed along.
            callback = status as IProgressCallback;
            Boolean b_Cancelled = false;
            XmlTextReader xReader = null;

            try
            {
                callback.Begin(0, 100);
                callback.Increment(1);

                _lStruct.Source         = "StartImport";
                _lStruct.Method         = "Import Data Information";
                _lStruct.Description    = "Import Data Information   -   Time: " + DateTime.Now;
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Information);

                // MoveToContent lands on the root element and Read steps to its first child, so
                // the loop below sees the top-level section elements and stops at the root's end
                // tag.
                xReader                 = new XmlTextReader(XmlFile);
                xReader.WhitespaceHandling = WhitespaceHandling.None;
                xReader.MoveToContent();
                xReader.Read();

                // Each handler must consume its whole element, end tag included, so that the
                // reader rests on the next section or on the root's end tag. A handler that stops
                // early or reads too far makes the next pass see the wrong node name.
                while (xReader.NodeType != XmlNodeType.EndElement)
                {
                    switch (xReader.Name)
                    {
                    case "Datasources":
                        DoDataSourceImport(tStruct, xReader);
                        break;
                    case "Entities":
                        // Entities, NominatedUDCs, Mapping and Instances are applied only on an
                        // enterprise server. On any other server these elements are skipped whole,
                        // and _processCount does not advance for them.
                        if (_eServer.Data.IsEnterpriseServer)
                            DoEntityFieldsImport(tStruct, xReader);
                        else
                            xReader.Skip();
                        break;
                    case "Folders":
                        DoFoldersImport(tStruct, xReader);
                        break;
                    case "NominatedUDCs":
                        if (_eServer.Data.IsEnterpriseServer)
                            DoUDCImport(tStruct, xReader);
                        else
                            xReader.Skip();
                        break;
                    case "Mapping":
                        if (_eServer.Data.IsEnterpriseServer)
                            DoEquivalenciesImport(tStruct, xReader);
                        else
                            xReader.Skip();
                        break;
                    case "Roles":
                        DoRolesImport(tStruct, xReader);
                        break;
                    case "Groups":
                        DoGroupsImport(tStruct, xReader);
                        break;
                    case "Servers":
                        DoServersImport(tStruct, xReader);
                        break;
                    case "Users":
                        DoUserAccountImport(tStruct, xReader);
                        break;
                    case "Instances":
                        if (_eServer.Data.IsEnterpriseServer)
                            DoInstanceDataImport(tStruct, xReader);
                        else
                            xReader.Skip();
                        break;
                    case "ReportDefinitions":
                        DoReportDefImport(tStruct, xReader);
                        break;
                    case "ReportResults":
                        DoReportResultsImport(tStruct, xReader);
                        break;
                    case "Schedules":
                        DoScheduleDefImport(tStruct, xReader);
                        break;
                    case "ProspectPages":
                        DoProspectPagesImport(tStruct, xReader);
                        break;
                    case "RemoteAutoDownload":
                        DoRemoteAutoDownloadImport(tStruct, xReader);
                        break;
                    case "GroupLevelAccess":
                        DoGroupLevelAccessImport(tStruct, xReader);
                        break;
                    case "ReportGroups":
                        DoReportGroupsImport(tStruct, xReader);
                        break;
                    case "EnterpriseUDCFields":
                        DoEnterpriseUdcFieldsImport(tStruct, xReader);
                        break;
                    case "EntityRelationships":
                        DoEntityRelationshipsImport(tStruct, xReader);
                        break;
                    default:
                        // Read advances by a single node. On an unknown start tag this steps
                        // inside the element, so each of its children is then offered to this
                        // switch in turn.
                        _lStruct.Description    = "Encountered Unknown Tag" + xReader.Name;
                        _lStruct.Method         = "Read Nodes";
                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                        xReader.Read();
                        break;
                    }
                    //Check to see if the process has been cancelled.
                    if (callback.IsAborting)
                    {
                        // A cancel requested during a section takes effect here, after that
                        // handler has returned.
                        b_Cancelled = true;
                        break;
                    }
                 }

                xReader.Close();
                _lStruct.Source         = "StartImport";
                _lStruct.Method         = "Import Data Information  - Time: " + DateTime.Now;
                // The current diagnostic level is saved so that it can be set to Cancelled only
                // while CompleteMessage chooses its text, and then put back.
                CDiagnostics.DiagnosticLevel level = CDiagnostics.Level;
                if (b_Cancelled)
                {
                    _lStruct.Description    = "Import Process Cancelled";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Cancelled);
                    _tArgs.SubTitle     = "Import Cancelled";
                    CDiagnostics.Level      = CDiagnostics.DiagnosticLevel.Cancelled;
                }
                else
                {
                    _lStruct.Description    = "Import Process Completed";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Information);
                    _tArgs.SubTitle     = "Import Done";
                }

                // GetPercentage(20, 20) gives 100, so the bar ends full whether the run finished
                // or was cancelled.
                _tArgs.ProcessedCount= GetPercentage(_processTotal, _processTotal);
                _tArgs.Description      = b_Cancelled ? "Import Process Cancelled" : "Import Process Completed";
                OnProgressStatus(_tArgs);
                CompleteMessage(Constants.TransmitType.Import);
                CDiagnostics.Level      = level;
                // This is reached after a cancel as well, so StartImport returns true for a
                // cancelled import.
                _processCompleted = true;
            }
            catch (ThreadAbortException)
            {
            }
            catch (ThreadInterruptedException)
            {
            }
            catch (Exception exc)
            {
                // A failure no section handled ends the import, which is then not completed.
                WriteLog(exc);
            }
            finally
            {
                // The reader is closed here as well, so a failure partway through the file still
                // releases the import file.
                if (xReader != null)
                {
                    xReader.Close();
                }
                if (callback != null)
                {
                    // End runs on every exit path. If DoUserAccountImport has already called End
                    // before rethrowing, this is a second call.
                    callback.End();
                }
            }
        }

        /// <summary>
        /// Reads the whole section as one EnterpriseUdcField array and sends it to the enterprise
        /// mapping service in a single call. Two progress steps are reported, so this section
        /// advances _processCount by two. A failure in deserializing or in the service call is
        /// logged, and ReadEndElement then expects the section's end tag.
        /// </summary>
        private void DoEnterpriseUdcFieldsImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description      = "Preparing To Process Enterprise UDC Field Information. Please Wait.";
            _tArgs.SubTitle         = "Import Enterprise UDC Fields";
            OnProgressStatus(_tArgs);

            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description      = "Processing Enterprise UDC Field Information";
            _tArgs.SubTitle         = "Import Enterprise UDC Fields";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoEnterpriseUdcFieldsImport";

            // The section is processed only when its option is set and the element has content. A
            // self-closed element or an unselected section is skipped whole.
            if (tStruct.IncludeEnterpriseUdcFields && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start Enterprise UDC Fields Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                try
                {
                    // Read moves from the section's start tag onto the serialized array element,
                    // which XmlSerializer.Deserialize then consumes.
                    xReader.Read();
                    XmlSerializer serializer            = EnterpriseUDCFieldSerializer();
                    EnterpriseUdcField[] entUdcFields   = (EnterpriseUdcField[])serializer.Deserialize(xReader);
                    EMSS.importEnterpriseUdcFields(entUdcFields);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }

                xReader.ReadEndElement();
                _lStruct.Description = "** - End Import Enterprise UDC Fields";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Description = "Skip Enterprise UDC Fields Import - Not Selected For Import " +
                                        "or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
        }

        /// <summary>
        /// Deserializes EntityRelationship arrays until the section's end tag and sends each one to
        /// createEntityRelationships. The export writes at most one array, and none when there are
        /// no relationships, in which case the element is self-closed and skipped by the test
        /// below.
        /// </summary>
        private void DoEntityRelationshipsImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description      = "Process Entity Relationships Information";
            _tArgs.SubTitle         = "Import Entity Relationships";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoEntityRelationshipsImport";

            if (tStruct.IncludeEntityRelationships && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start Entity Relationships Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();
                while (xReader.NodeType != XmlNodeType.EndElement)
                {
                    // Deserialize sits outside the try. A failure in the service call is logged
                    // and the loop goes on, but a deserialize failure reaches DoImportProcess and
                    // ends the import.
                    XmlSerializer serializer            = EntityRelationshipSerializer();
                    EntityRelationship[] entityRelarray = (EntityRelationship[])serializer.Deserialize(xReader);

                    try
                    {
                        EMSS.createEntityRelationships(entityRelarray);
                    }
                    catch (Exception exc)
                    {
                        WriteLog(exc);
                    }
                }

                xReader.ReadEndElement();
                _lStruct.Description = "** - End Import Entity Relationships";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Description = "Skip Entity Relationships Import - Not Selected For Import " +
                                        "or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
        }

        /// <summary>
        /// Walks each serialized data source. For those that are selected and not local, it creates
        /// the source, undeletes it, or configures it on the enterprise server, depending on what
        /// already exists. A source that cannot be created or configured is removed from
        /// SelectedDS, so later sections drop its data through ImportDS.
        /// </summary>
        private void DoDataSourceImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Import Data Sources";
            _tArgs.Title            = "Import Data Sources";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoDataSourceImport";

            if (tStruct.IncludeDataSources && !xReader.IsEmptyElement)
            {
                _lStruct.Source         = "StartImport";
                _lStruct.Description    = "** - Start Datasource Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();
                // These counters make the bar cycle from 0 to 99 percent over each block of 100
                // data sources. The 101st source, at iCount 100, shows 0 again.
                int total = 100;
                int iCount = 0;
                int iProgress = 0;

                while (xReader.NodeType != XmlNodeType.EndElement)
                {
                    try
                    {
                        CDatasource ds = new CDatasource();
                        ds.Deserialize(xReader);

                        // Local data sources are deserialized only to move the reader forward.
                        // Nothing is sent to the server for them, and they cause no prompt.
                        if (!ds.WmDSV.local)
                        {
                            iProgress = iCount++ % total;
                            _tArgs.ProcessedCount   = GetPercentage(iProgress, total);
                            _tArgs.Description      = "Datasource: " + ds.Name;
                            OnProgressStatus(_tArgs);

                            _lStruct.Source         = "StartImport";
                            _lStruct.Description    = "Import DataSource: " + ds.Name;
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                            CDatasource newDS = null;

                            // This runs before the selection test, so an inactive source in the
                            // file prompts the user even when it is not selected for import.
                            CheckImportDSActivity(ds);
                            if (ImportDS(ds.Name, tStruct))
                            {
                                // A maxFetchHours outside 1 to 24 becomes 24 before creation: 0
                                // and 30 both become 24, while 12 is kept.
                                if (ds.WmDSV.maxFetchHours < 1 || ds.WmDSV.maxFetchHours > 24)
                                {
                                    ds.WmDSV.maxFetchHours = 24;
                                }

                                // A name that already exists is not created again. The existing
                                // entry is used, and a warning is logged.
                                if (!_eServer.DatasourceData.Datasources.Contains(ds.Name))
                                {
                                    _eServer.DatasourceData.CreateDatasourceGlobal(ds.WmDSV);
                                    // Server calls report failure through LastServerCallError
                                    // rather than by throwing. On failure the source is removed
                                    // from the selection and continue goes on to the next entry;
                                    // the reader stays in step because Deserialize has already
                                    // consumed this one.
                                    if (_eServer.DatasourceData.LastServerCallError != null)
                                    {
                                        WriteLog(_eServer.DatasourceData.LastServerCallError);

                                        ImportDSRemove(ds.Name, tStruct);
                                        _lStruct.Description = "DataSource: (" + ds.Name + ") * could not be created.  Excluding from Import.";
                                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                                        continue;
                                    }
                                    else
                                        newDS = _eServer.DatasourceData.Datasources[ds.Name];
                                }
                                else
                                {
                                    _lStruct.Description = "DataSource: (" + ds.Name + ") * Already Exists in LDAP.";
                                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                    newDS = _eServer.DatasourceData.Datasources[ds.Name];
                                }

                                // newDS can be null here when the lookup after creation misses;
                                // the source is then excluded below.
                                if ((newDS != null) && (newDS.WmDSV.deleted) && (newDS.WmDSV.configuredOnEnterpriseServer))
                                {
                                    // A source that is deleted but still configured on the
                                    // enterprise server is revived locally instead of being added
                                    // again.
                                    UndeleteDS(newDS);
                                }
                                else
                                {
                                    if (newDS != null)
                                    {
                                        // A source that exists but is not yet on the enterprise
                                        // server is added there. SetRefresh(1) follows whether or
                                        // not that call failed.
                                        if (!newDS.WmDSV.configuredOnEnterpriseServer)
                                        {
                                            _eServer.DatasourceData.AddDatasourceToEnterprise(ds);
                                            if (_eServer.DatasourceData.LastServerCallError != null)
                                            {
                                                WriteLog(_eServer.DatasourceData.LastServerCallError);

                                                ImportDSRemove(ds.Name, tStruct);
                                                _lStruct.Description = "DataSource: (" + ds.Name + ") * could not be configured on server.  Excluding from Import.";
                                                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                                            }
                                            _eServer.DatasourceData.SetRefresh(1);
                                        }
                                        else
                                        {
                                            _lStruct.Description = "DataSource: (" + ds.Name + ") * is already Configured on Enterprise Server.";
                                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                        }
                                    }
                                    else
                                    {
                                        _lStruct.Description = "DataSource: (" + ds.Name + ") * Not Imported - Datasource is not created.";
                                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                        ImportDSRemove(ds.Name, tStruct);
                                        _lStruct.Description = "DataSource: (" + ds.Name + ") * could not be Configured on Server.  Excluding from Import";
                                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                                    }
                                }
                            }
                            else
                            {
                                _lStruct.Description = "DataSource: (" + ds.Name + ") * Not Imported - Not Selected for Import.";
                                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure in one entry is logged and the loop moves on from wherever the
                        // reader stopped.
                        WriteLog(exc);
                    }
                }

                // Consumes the Datasources end tag, so the dispatcher sees the next section.
                xReader.ReadEndElement();
                _lStruct.Description = "** - End Import DataSources";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                _tArgs.Description = "Import DataSources - Completed";
                OnProgressStatus(_tArgs);
            }
            else
            {
                xReader.Skip();
                _lStruct.Method = "DoDataSourceImport";
                _lStruct.Description = "Skip DataSources - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }

        /// <summary>
        /// Clears deleted and sets active through a local modify, holding EditLock around the call.
        /// If ModifyDatasourceLocal throws, the exception is logged and EditLock is left set,
        /// because the reset sits inside the try.
        /// </summary>
        private void UndeleteDS(CDatasource currentDS)
        {
            try
            {
                currentDS.EditLock          = true;
                currentDS.WmDSV.deleted     = false;
                currentDS.WmDSV.active      = true;
                _eServer.DatasourceData.ModifyDatasourceLocal(currentDS);
                currentDS.EditLock          = false;
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }
        }

        /// <summary>
        /// Collects the Servers section into tStruct.ServersImported. Nothing is sent to the server
        /// here. The whole struct is later handed to LoadUsersFromXML. The section runs only when
        /// IncludeUserAccounts is set.
        /// </summary>
        private void DoServersImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Import Server Information";
            _tArgs.Title            = "Import User Accounts Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoServersImport";

            if (tStruct.IncludeUserAccounts && !xReader.IsEmptyElement)
            {
                _tArgs.SubTitle     = "Import Servers";
                OnProgressStatus(_tArgs);
                _lStruct.Description = "** - Start User Servers Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();
                // A new table for each Servers section, so a second section replaces the first. A
                // repeated server name makes Add throw; that is logged and the duplicate is
                // dropped.
                tStruct.ServersImported = new Hashtable();
                while (xReader.NodeType != XmlNodeType.EndElement)
                {
                    try
                    {
                        CWmServer server = new CWmServer();
                        server.Deserialize(xReader);
                        tStruct.ServersImported.Add(server.Name, server);
                    }
                    catch (Exception exc)
                    {
                        WriteLog(exc);
                    }
                }
                
                xReader.ReadEndElement();
                _lStruct.Description = "** - End User Servers Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Method = "DoServersImport";
                _lStruct.Description = "Skip Servers - Not Selected For Import or Element is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }

        /// <summary>
        /// Hands the reader, placed on the first child, to SecurityData.LoadRolesFromXML. For
        /// ReadEndElement to succeed, that call must leave the reader on the Roles end tag, even
        /// when it throws and the failure is only logged.
        /// </summary>
        private void DoRolesImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Import User Accounts Information";
            _tArgs.Title            = "Import User Accounts Information";
            _tArgs.Description      = "Import Roles Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoRolesImport";

            if (tStruct.IncludeUserAccounts && !xReader.IsEmptyElement)
            {
                _tArgs.SubTitle = "Import Account Roles";
                OnProgressStatus(_tArgs);
                _lStruct.Description = "** - Start Roles Information Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();
                try
                {
                    _eServer.SecurityData.LoadRolesFromXML(xReader);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }
                
                xReader.ReadEndElement();
                _lStruct.Source = "StartImport";
                _lStruct.Method = "DoRolesImport";
                _lStruct.Description = "** - End Roles Information Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Method = "DoRolesImport";
                _lStruct.Description = "Skip Roles - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }

        /// <summary>
        /// Same pattern as the roles import: LoadGroupsFromXML starts at the first child and must
        /// stop on the Groups end tag. The section runs only when IncludeUserAccounts is set.
        /// </summary>
        private void DoGroupsImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Import Groups Information";
            _tArgs.Description      = "Import Groups Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoGroupsImport";

            if (tStruct.IncludeUserAccounts && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "Start Account Groups Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();
                try
                {
                    _eServer.SecurityData.LoadGroupsFromXML(xReader);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }

                xReader.ReadEndElement();
                _lStruct.Source = "StartImport";
                _lStruct.Method = "DoGroupsImport";
                _lStruct.Description = "** - End Account Groups Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Method = "DoGroupsImport";
                _lStruct.Description = "Skip Groups - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }

        /// <summary>
        /// A failure asks the user whether to continue. No closes the dialog and ends the import:
        /// the failure goes on to DoImportProcess, and the import is not completed.
        /// </summary>
        private void DoUserAccountImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Import User Accounts";
            _tArgs.Description      = "Import User Account Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoUserAccountImport";

            if (tStruct.IncludeUserAccounts && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start User Account Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();
                try
                {
                    _eServer.SecurityData.LoadUsersFromXML(xReader, tStruct);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);

                    // The prompt appears only after a failure, and the rethrow also requires
                    // callback to be set. On rethrow, ReadEndElement is skipped and the exception
                    // reaches DoImportProcess.
                    if (DialogResult.No == MessageBox.Show(
                        "Error(s)during the importation of user account information occured. Continue with the import process?",
                        "User Accounts", MessageBoxButtons.YesNo, MessageBoxIcon.Information) && callback != null)
                    {
                        callback.End();
                        throw;
                    }
                }

                // On Yes, or with no callback, the import continues from here, so LoadUsersFromXML
                // must have left the reader on the Users end tag.
                xReader.ReadEndElement();
                _lStruct.Source = "StartImport";
                _lStruct.Method = "DoUserAccountImport";
                _lStruct.Description = "** - End User Account Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Source = "StartImport";
                _lStruct.Method = "DoUserAccountImport";
                _lStruct.Description = "Skip Users - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }

        /// <summary>
        /// Imports each Entity element, then its Fields child, adding only entities and fields that
        /// do not yet exist. Entities flagged as defined are collected in _entitiesToDefine so they can be
        /// marked defined and enabled after mappings or data, depending on which sections are
        /// included.
        /// </summary>
        private void DoEntityFieldsImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Import Entities and Fields";
            _tArgs.Description      = "Processing Entities and Fields";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoEntityFieldsImport";

            if (tStruct.IncludeEntities && !xReader.IsEmptyElement)
            {
                // The entity cache is dropped, then reloaded by GetEntities, so that the existence
                // checks below reflect the server as it is during this run.
                _eServer.Data.ClearCache();
                _lStruct.Description = "** - Start Entities and Fields Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                // initialize the entity cache
                _eServer.Data.GetEntities();

                // A new list for each Entities section, replacing anything left over from earlier.
                _entitiesToDefine       = new ArrayList();
                int total       = 100;
                int iCount      = 0;
                int iProgress   = 0;
                // The first Read enters Entities. The Read at the top of each pass steps from an
                // Entity start tag onto the serialized entity, which Deserialize consumes, leaving
                // the reader on that entity's Fields element.
                xReader.Read();
                while (xReader.NodeType != XmlNodeType.EndElement)
                {
                    try
                    {
                        xReader.Read();
                        CWMEnterpriseEntity entity = new CWMEnterpriseEntity();
                        entity.Deserialize(xReader);

                        iProgress               = iCount++ % total;
                        _tArgs.ProcessedCount   = GetPercentage(iProgress, total);
                        _tArgs.Description      = "Processing Entity:(" + entity.Name + ")";
                        OnProgressStatus(_tArgs);

                        // The entity is added to the list before the existence check, so an entity
                        // that already exists on this server is still marked defined later.
                        if (entity.IsDefined)
                            _entitiesToDefine.Add(entity);

                        // below verifies if the entity is already existing on the server and will not import it if so
                        if (_eServer.Data.GetEntityByName(entity.Name) == null)
                        {
                            _lStruct.Description = "Import Entity: " + entity.Name.Trim();
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                            try
                            {
                                _eServer.Data.Entity_Add(entity);
                            }
                            catch (Exception exc)
                            {
                                // After a failed add, Skip passes over the Fields element and
                                // ReadEndElement closes Entity, so continue begins the next pass
                                // at the following Entity or at the Entities end tag.
                                WriteLog(exc);
                                xReader.Skip();
                                xReader.ReadEndElement();
                                continue;           // abort this entity
                            }
                        }
                        else
                        {
                            _lStruct.Description = "Entity: " + entity.Name.Trim() + "  - already exists";
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                        }

                        // this is used to decide if fields should be imported
                        if (tStruct.IncludeFields && !xReader.IsEmptyElement)
                        {
                            _lStruct.Description = "Import Fields for Entity: " + entity.Name;
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                            // Read steps inside Fields, and each Deserialize then consumes one
                            // field.
                            xReader.Read();
                            int tot         = 100;
                            int iCt         = 0;
                            int iProg       = 0;

                            ArrayList alf   = new ArrayList();
                            while (xReader.NodeType != XmlNodeType.EndElement)
                            {
                                CWMEnterpriseField field = new CWMEnterpriseField();
                                field.Deserialize(xReader);

                                // The bar cycles 0 to 99 percent per block of 100 fields within
                                // the entity.
                                iProg                   = iCt++ % tot;
                                _tArgs.ProcessedCount   = GetPercentage(iProg, tot);
                                _tArgs.SubTitle         = "Processing Fields for Entity: " + entity.Name;
                                OnProgressStatus(_tArgs);

                                // below verifies if the field is already existing for the current entity on the server and will not import it if so
                                // if its not existing add it to our import list.
                                if (_eServer.Data.GetFieldByName(field.ParentEntity, field.Name) == null)
                                {
                                    // The lookup uses the field's own ParentEntity rather than the
                                    // enclosing entity's name, and only fields missing on the
                                    // server are queued.
                                    alf.Add(field);
                                }
                                else
                                {
                                    _lStruct.Description = "Field: " + field.Name.Trim() + " for Entity: " + entity.Name + "  - already exists";
                                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                }
                            }
                            // Consumes the Fields end tag, leaving the reader on the Entity end
                            // tag.
                            xReader.ReadEndElement();

                            // Instead of calling one field at a time, do a single call for all fields here,
                            // saving a server call for each... This can drastically reduce time.
                            try
                            {
                                // An empty list makes no call. A failed batch is logged, and none
                                // of this entity's queued fields is retried one by one.
                                if (alf.Count != 0)
                                    _eServer.Data.Field_AddAll(alf.ToArray(typeof (CWMEnterpriseField)) as CWMEnterpriseField[]);
                            }
                            catch (Exception exc)
                            {
                                WriteLog(exc);
                            }

                            // if we are not importing data or equivalencies, we need to take care of marking the entities non-bolded
                            if (!tStruct.IncludeEntityData & !tStruct.IncludeEquivalencies)
                            {
                                // With neither data nor mappings to import, entities are defined
                                // straight after their fields. The list is emptied each time, so
                                // each entity is defined once.
                                _tArgs.SubTitle = "Define all Exported Entities.";
                                _tArgs.Description = "Defining Exported Entities. Please Wait.";
                                OnProgressStatus(_tArgs);
                                DefineImportedEntities(_entitiesToDefine);
                                _entitiesToDefine.Clear();
                            }
                        }
                        else
                        {
                            _lStruct.Description = "Skip Fields - Not Selected For Import or Element Is Empty";
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                            // Skip passes over the Fields element, whether it is empty or
                            // unselected, and the ReadEndElement below then closes Entity.
                            xReader.Skip();
                        }
                        // Closes the Entity element, leaving the reader on the next Entity or on
                        // the Entities end tag.
                        xReader.ReadEndElement();
                    }
                    catch (Exception exc)
                    {
                        // Any other failure within one entity is logged, and the loop resumes from
                        // wherever the reader stopped.
                        WriteLog(exc);
                    }
                }
                // Consumes the Entities end tag.
                xReader.ReadEndElement();

                // if we are not importing equivalencies, we need to take care of marking the entities non-bolded
                if (!tStruct.IncludeEquivalencies)
                {
                    // When mappings are included, defining waits until DoEquivalenciesImport has
                    // processed the Mapping section. Otherwise any entities still in the list, for
                    // example those whose fields were skipped, are defined here.
                    _tArgs.Description = "Defining Exported Entities. Please Wait.";
                    OnProgressStatus(_tArgs);
                    DefineImportedEntities(_entitiesToDefine);
                    _entitiesToDefine.Clear();
                }

                _lStruct.Source = "StartImport";
                _lStruct.Method = "DoEntityFieldsImport";
                _lStruct.Description = "** - End Import Entities and Fields";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                // Skip passes over the unselected or empty Entities element, and _entitiesToDefine
                // keeps whatever an earlier section left in it.
                _lStruct.Description = "Skip Entities - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                xReader.Skip();
            }
        }

        /// <summary>
        /// Reads ModuleVersion groups from NominatedUDCs. Within each group, UDC fields are sorted
        /// by their original data source, dropping fields whose source is not selected. Each
        /// remaining group is then nominated on the server for that module version, once its data
        /// source is confirmed created and active.
        /// </summary>
        private void DoUDCImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description      = "Process Promoted UDC's";
            _tArgs.SubTitle         = "Import UDC Definitions";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoUDCImport";

            if (tStruct.IncludeUDCs && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start UDC Information Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                xReader.Read();

                while (xReader.NodeType != XmlNodeType.EndElement)
                {
                    // Read steps from the ModuleVersion start tag onto the serialized module
                    // version. After Deserialize, the reader is on the UDCFields element that the
                    // test below checks.
                    xReader.Read();
                    CModuleVersion cmv = new CModuleVersion();
                    cmv.Deserialize(xReader);
                    if (!xReader.IsEmptyElement)
                    {
                        xReader.Read();
                        // Fields whose original data sources are A, B, A end up as two entries: A
                        // with two fields and B with one. Each entry becomes a single nomination
                        // call.
                        Hashtable htDS = new Hashtable();

                        try
                        {
                            while (xReader.NodeType != XmlNodeType.EndElement)
                            {
                                CWMMVUDCField cWMMVUDCField = new CWMMVUDCField();
                                cWMMVUDCField.Deserialize(xReader);

                                _lStruct.Description = "** - UDC Definition:" + cWMMVUDCField.Name;
                                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                                if (ImportDS(cWMMVUDCField.OriginalDataSourceName, tStruct))
                                {
                                    if (htDS.ContainsKey(cWMMVUDCField.OriginalDataSourceName))
                                    {
                                        CWMMVUDCFieldArrayList aUDCFields = htDS[cWMMVUDCField.OriginalDataSourceName] as CWMMVUDCFieldArrayList;
                                        aUDCFields.Add(cWMMVUDCField);
                                    }
                                    else
                                    {
                                        CWMMVUDCFieldArrayList aUDC = new CWMMVUDCFieldArrayList();
                                        aUDC.Add(cWMMVUDCField);
                                        htDS.Add(cWMMVUDCField.OriginalDataSourceName, aUDC);
                                    }
                                }
                            }
                            foreach (DictionaryEntry de in htDS)
                            {
                                _lStruct.Description = "** - UDC Dictionary entry:" + de.Key.ToString();
                                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                                // IsModuleDSAvailable may wait, polling once a minute, until the
                                // data source is created and active. If that never happens, it
                                // removes the source from SelectedDS, so ImportDS stops matching
                                // it in later sections too.
                                if (IsModuleDSAvailable(de.Key.ToString(), tStruct, "Import UDC Information"))
                                {
                                    CWMMVUDCFieldArrayList aUDC = de.Value as CWMMVUDCFieldArrayList;

                                    _eServer.Data.NominateUDCFields(cmv, aUDC);

                                    // A failed nomination is logged, and the other data sources in
                                    // this module version are still tried.
                                    if (_eServer.Data.LastServerCallError != null)
                                    {
                                        WriteLog(_eServer.Data.LastServerCallError);

                                        _lStruct.Description = "UDCs for Module Version: (" + cmv.MVName + ") * could not be created.  Excluding from Import";
                                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                                    }
                                }
                                else
                                {
                                    _lStruct.Description = "** - Skipping UDC Fields for : " + de.Key.ToString();
                                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                }
                                if (callback.IsAborting)
                                {
                                    // An abort returns at once without reading the rest of the
                                    // section. DoImportProcess then sees IsAborting and stops
                                    // before using the reader again.
                                    return;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            WriteLog(exc);
                        }
                        // Consumes the UDCFields end tag.
                        xReader.ReadEndElement();
                    }
                    else
                    {
                        // An empty UDCFields element is passed over without any server call.
                        xReader.Skip();
                    }
                    // Consumes the ModuleVersion end tag, leaving the reader on the next
                    // ModuleVersion or on the NominatedUDCs end tag.
                    xReader.ReadEndElement();
                }
                _lStruct.Description = "** - End Processing UDC's";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                // Consumes the NominatedUDCs end tag.
                xReader.ReadEndElement();           
            }
            else
            {
                _lStruct.Description = "Skip Processing UDC Definitions - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                xReader.Skip();
            }
        }

        /// <summary>
        /// For each ModuleVersion in the Mapping section, finds or creates the matching module
        /// version group on this server and imports that group's entity and field mappings into it.
        /// Versions whose module and version names do not exist here are skipped with a debug log.
        /// </summary>
        private void DoEquivalenciesImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description      = "Processing Entity and Field Equivalencies";
            _tArgs.SubTitle         = "Import Equivalencies";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoEquivalenciesImport";

            if (tStruct.IncludeEquivalencies && !xReader.IsEmptyElement)
            {
                CModuleVersionCollection cm_Versions = new CModuleVersionCollection();
                try
                {
                    _lStruct.Description = "** - Start Entity and Fields Equivalencies Import Process";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    // The server's module versions are read once, and indexed below by the hashed
                    // group name. If this read fails, the whole section is skipped.
                    cm_Versions = _eServer.Data.GetModuleVersions(true);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                    xReader.Skip();
                    return;
                }

                xReader.Read();
                while (xReader.NodeType != XmlNodeType.EndElement)
                {
                    if (xReader.Name == "ModuleVersion")
                    {
                        try
                        {
                            // Read steps onto the serialized module version. After Deserialize,
                            // the reader is on EntityMapping, which AddEntityMapping or Skip then
                            // consumes.
                            xReader.Read();
                            CModuleVersion cmv          = null;
                            CModuleVersion cmv_default  = null;
                            try
                            {
                                cmv = new CModuleVersion();
                                cmv_default = new CModuleVersion();
                                cmv.Deserialize(xReader);
                                // This key indexes cm_Versions when the group already exists on
                                // the server.
                                string mvgName = CModuleVersion.GetHashedName(cmv.WMMV, cmv.WMMVG);

                                if (ModuleVersionExists(cmv))
                                {
                                    cmv_default = _eServer.Data.GetDefaultModuleVersion(cmv);

                                    // A default group in the file maps into this server's default
                                    // group when their trimmed names match. Otherwise it maps into
                                    // a group of the file's name, which is created if missing:
                                    // file G1 against server default G1 goes into the default, and
                                    // against G2 it goes into G1.
                                    if (cmv.WMMVG.defaultGroup)
                                    {
                                        if (cmv_default != null)
                                        {
                                            if (cmv.WMMVG.groupName.Trim() == cmv_default.WMMVG.groupName.Trim())
                                            {
                                                AddEntityMapping(cmv_default, xReader);
                                            }
                                            else
                                            {
                                                if (ServerHasModuleVersionGroup(cmv))
                                                {
                                                    AddEntityMapping(cm_Versions[mvgName], xReader);
                                                }
                                                else
                                                {
                                                    // CreateModuleVersionGroup returns the new module
                                                    // version, whose group receives the mappings. A
                                                    // failure is logged and the EntityMapping element is
                                                    // skipped.
                                                    cmv = _eServer.Data.CreateModuleVersionGroup(cmv.WMMV, cmv.WMMVG);
                                                    if (_eServer.Data.LastServerCallError != null)
                                                    {
                                                        WriteLog(_eServer.Data.LastServerCallError);
                                                        xReader.Skip();
                                                    }
                                                    else
                                                    {
                                                        AddEntityMapping(cmv, xReader);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            _lStruct.Description = "Module Version: " + cmv.MVName.Trim() +
                                                                    " - Default Group Doesn't Exists in Destination Server! (Mappings to this version was not imported)";
                                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                                            // Without a default group on this server, the mappings
                                            // of a default group in the file are skipped.
                                            xReader.Skip();
                                        }
                                    }
                                    else
                                    {
                                        if (ServerHasModuleVersionGroup(cmv))
                                        {
                                            AddEntityMapping(cm_Versions[mvgName], xReader);
                                        }
                                        else
                                        {
                                            cmv = _eServer.Data.CreateModuleVersionGroup(cmv.WMMV, cmv.WMMVG);
                                            if (_eServer.Data.LastServerCallError != null)
                                            {
                                                WriteLog(_eServer.Data.LastServerCallError);
                                                xReader.Skip();
                                            }
                                            else
                                            {
                                                AddEntityMapping(cmv, xReader);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    _lStruct.Description = "Module Version: " + cmv.MVName.Trim() +
                                                            "  - does not exists (Mappings to this version was not imported)";
                                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                                    xReader.Skip();
                                }
                            }
                            catch (Exception exc)
                            {
                                // An error within this module version is logged and the current
                                // element is skipped before the ModuleVersion end tag is read.
                                WriteLog(exc);
                                xReader.Skip();
                            }
 
                            // Consumes the ModuleVersion end tag, leaving the reader on the next
                            // child or on the Mapping end tag.
                            xReader.ReadEndElement();
                        }
                        catch (Exception exc)
                        {
                            WriteLog(exc);
                            xReader.ReadEndElement();
                        }
                    }
                    else
                    {
                        // Any child other than ModuleVersion is logged and skipped whole.
                        _lStruct.Description = string.Format("Wrong Node for Mappings: {0}", xReader.Name);
                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                        xReader.Skip();
                    }
                }
                // Consumes the Mapping end tag.
                xReader.ReadEndElement();

                // if entities were imported, we need to take care of marking the entities non-bolded
                if (tStruct.IncludeEntities)
                {
                    // With entities included, those gathered by DoEntityFieldsImport are defined
                    // only now, after their mappings exist.
                    _tArgs.Description = "Defining Exported Entities. Please Wait.";
                    OnProgressStatus(_tArgs);
                    // _entitiesToDefine is filled only by DoEntityFieldsImport. If this section is read
                    // first, or entities were not processed, the list is empty at this point.
                    DefineImportedEntities(_entitiesToDefine);
                    _entitiesToDefine.Clear();
                }

                _lStruct.Description = "** - End Entity and Fields Equivalencies";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                _lStruct.Description = "Skip Mappings (Entity and Fields) - Not Selected For Import or " +
                                        "Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                // Skip passes over the unselected or empty Mapping element, so any entities still
                // waiting in _entitiesToDefine stay undefined.
                xReader.Skip();
            }
        }

        /// <summary>
        /// Calls GetModuleVersions(true) on every call and matches on module name and version name
        /// only, ignoring the group. The &amp; operator evaluates both comparisons and gives the
        /// same result that &amp;&amp; would.
        /// </summary>
        private bool ModuleVersionExists(CModuleVersion cmv)
        {
            bool returnValue = false;
            CModuleVersionCollection cm_Versions = _eServer.Data.GetModuleVersions(true);
            foreach (CModuleVersion cm_V in cm_Versions.Values)
            {
                if (cm_V.WMMV.moduleName == cmv.WMMV.moduleName & cm_V.WMMV.versionName == cmv.WMMV.versionName)
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Group names are compared after Trim and with case respected, so "G1 " matches "G1" but
        /// "g1" does not.
        /// </summary>
        private bool ServerHasModuleVersionGroup(CModuleVersion cmv)
        {
            bool returnValue = false;
            WmModuleVersionGroup[] cm_VGroup = _eServer.Data.GetModuleVersionGroups(cmv.WMMV);
            foreach (WmModuleVersionGroup cmvg in cm_VGroup)
            {
                if (cmvg.groupName.Trim() == cmv.WMMVG.groupName.Trim())
                {
                    returnValue = true;
                    break;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns true only when more than iAgentTimeOut minutes have passed since dtStartTime and
        /// the user answers Yes. No resets dtStartTime through the ref parameter, which starts a
        /// new wait of the same length. Parsing DateTime.Now.ToString() drops fractions of a
        /// second, so both times are compared in whole seconds.
        /// </summary>
        private bool AgentOperationTimeExpired(ref DateTime dtStartTime, int iAgentTimeOut)
        {
            bool bReturnValue       = false;

            DateTime dtNow          = DateTime.Parse(DateTime.Now.ToString());
            TimeSpan tSpan          = dtNow.Subtract(dtStartTime);
            String strMessage       = "";

            if (tSpan.TotalMinutes > iAgentTimeOut)
            {
                strMessage = String.Format("The wait time for the server agent activities to finish "
                    + "processing has exceeded initial time limit ({0} minutes).\nDo you wish to stop the import "
                    + "processing of the instance data?\n\n[Selecting No will restart the wait time.]"
                    , iAgentTimeOut);
                if (MessageBox.Show(strMessage, "Import Wizard", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {

                    bReturnValue        = true;
                    _lStruct.Source     = "Import Instance Data";
                    _lStruct.Method     = "WaitForInstanceAgent";
                    _lStruct.Description = "Import Instance Data operation timed out while waiting"
                                            +" for the server Instance Agent to finish.";

                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                }
                else
                {
                    dtStartTime     = DateTime.Parse(DateTime.Now.ToString());
                    bReturnValue    = false;
                }
            }
            return bReturnValue;
        }

        /// <summary>
        /// Only RUNNING and RUNNABLE count as active. The comparison is exact and case-sensitive,
        /// so any other string, null included, counts as idle.
        /// </summary>
        private bool IsAgentInActiveState(String strAgentState)
        {
            if (strAgentState != "RUNNING" && strAgentState != "RUNNABLE")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true when some activity of the given agent type is active and relates to an
        /// active selected data source. A local active source matches any activity of that type; a
        /// remote one matches only an activity that names it. The break leaves only the inner loop,
        /// so scanning continues without changing the result.
        /// </summary>
        private bool FindAgentRunStatus(WmCurrentAgentActivity[] arAAct, CDatasource[] arDS, String strAgentType)
        {
            Boolean bReturnValue    = false;

            foreach (WmCurrentAgentActivity cwmAct in arAAct)
            {
                foreach (CDatasource cDS in arDS)
                {
                    if (cDS.WmDSV.active)
                    {
                        if (cDS.WmDSV.local && cwmAct.agentType == strAgentType)
                        {
                            if (!IsAgentInActiveState(cwmAct.state))
                                continue;

                            bReturnValue    = true;
                            break;
                        }
                        else if (cDS.Name == cwmAct.dataSource && cwmAct.agentType == strAgentType)
                        {
                            if (IsAgentInActiveState(cwmAct.state))
                            {
                                bReturnValue = true;
                                break;
                            }
                        }
                    }
                }
            }

            return bReturnValue;
        }

        /// <summary>
        /// Checks INSTANCESCHEMA first, then INSTANCE. ClearCache runs only while an agent is still
        /// running, before WaitForAgents polls again.
        /// </summary>
        private bool IsInstanceAgentRunning(WmCurrentAgentActivity[] arAgentActivities,
                                                CDatasource[] arDS)
        {
            bool bReturnValue   = true;

            if (!FindAgentRunStatus(arAgentActivities, arDS, "INSTANCESCHEMA"))
            {
                if (!FindAgentRunStatus(arAgentActivities, arDS, "INSTANCE"))
                {
                    bReturnValue    = false;
                }
            }

            if (bReturnValue)
            {
                _eServer.AgentData.ClearCache();
            }

            return bReturnValue;
        }

        /// <summary>
        /// Polls agent activity until no instance agent is busy for the selected data sources,
        /// sleeping one agent refresh period between polls. Returns true when the import may go on
        /// or the user aborted. Returns false when the user gives up at the timeout prompt or an
        /// exception is logged.
        /// </summary>
        private bool WaitForAgents()
        {
            bool bReturnValue = false;
            bool skipOne = false;
            
            // AgentTimeout from appSettings, in minutes. Convert.ToInt32 turns a missing key into
            // 0, which makes the prompt appear once a whole second has passed. A non-numeric value
            // throws before the try.
            int iAgentTimeOut       = Convert.ToInt32(System.Configuration.ConfigurationSettings.AppSettings["AgentTimeout"]);
            DateTime dtStartTime    = DateTime.Parse(DateTime.Now.ToString());

            _tArgs.ProcessedCount   = GetPercentage( _processCount, _processTotal);
            _tArgs.SubTitle         = "Waiting for Instance Agents";
            _tArgs.Description      = String.Format("The server instance agents must finish processing before " +
                "import can continue.\n Please Wait...[Start Time: {0}]"+
                "\n*Max initial wait time is 60 minutes before user interaction is required*",dtStartTime.ToString());
            OnProgressStatus(_tArgs);

            try
            {
                while (!bReturnValue)
                {
                    if (AgentOperationTimeExpired(ref dtStartTime, iAgentTimeOut))
                    {
                        bReturnValue    = false;
                        break;
                    }

                    WmCurrentAgentActivity[] arAgentActivities = _eServer.AgentData.GetCurrentAgentActivities();
                    // A null activity list counts as busy, so the loop sleeps and polls again.
                    if (arAgentActivities == null)
                    {
                        skipOne = true;
                    }
                    else if (!CheckAgentsForInstances(arAgentActivities))
                    {
                        bReturnValue = true;
                    }
                    else if (!IsInstanceAgentRunning(arAgentActivities, tStruct.SelectedDS))
                    {
                        bReturnValue = true;
                    }
                    else
                        skipOne = true;

                    if (skipOne)
                    {
                        // Sleeps one refresh period after a null or busy result, then clears
                        // skipOne for the next poll.
                        Thread.Sleep(Convert.ToInt32(_eServer.AgentData.RefreshPeriod.TotalMilliseconds));
                        skipOne = false;                    
                    }
                    if (callback.IsAborting)
                    {
                        bReturnValue    = true;
                    }
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }
            return bReturnValue;
        }

        /// <summary>
        /// True if any activity is of type INSTANCESCHEMA or INSTANCE, whatever its state. An empty
        /// array gives false.
        /// </summary>
        private bool CheckAgentsForInstances(WmCurrentAgentActivity[] oAgentActivities)
        {
            bool bReturnValue   = false;
            foreach (WmCurrentAgentActivity oAgent in oAgentActivities)
            {
                if (oAgent.agentType == "INSTANCESCHEMA" || oAgent.agentType == "INSTANCE")
                {
                    bReturnValue = true;
                    break;
                }
            }

            return bReturnValue;
        }

        /// <summary>
        /// True when the current selection still has an active data source that is not local.
        /// Sources already removed from SelectedDS by earlier sections no longer count.
        /// </summary>
        private bool CheckForRemoteDS()
        {
            bool bReturnValue       = false;

            foreach(CDatasource ds in tStruct.SelectedDS)
            {
                if (!ds.WmDSV.local && ds.WmDSV.active)
                {
                    bReturnValue = true;
                    break;
                }
            }

            return bReturnValue;
        }

        /// <summary>
        /// Instance data is imported only when an active remote data source is selected and the
        /// instance agents have gone quiet. Each instance is applied item by item to an entity that
        /// exists here, is enabled, and whose current schema on this server has local fields. When
        /// the first check fails, _processCount is not advanced.
        /// </summary>
        private void DoInstanceDataImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoInstanceDataImport";
            _lStruct.Description = "** - Start InstanceData Import Process";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

            if (!CheckForRemoteDS())
            {
                _lStruct.Description = "Skip InstanceData - No remote data sources are available.";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                xReader.Skip();
            }
            else
            {
                _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
                _tArgs.SubTitle = "Import Instance Data";
                _tArgs.Description = "Processing Instance Data. Please Wait.";
                OnProgressStatus(_tArgs);

                // A false result, from the timeout prompt or a logged exception, skips the whole
                // Instances element. After an abort the result is true.
                if (!WaitForAgents())
                {
                    _lStruct.Description = "The Instance Agents processing failed to complete in the allotted "
                                            + "timeframe (60 minutes). Instance Data Import processing will "
                                            + "be skipped.";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                    xReader.Skip();
                }
                else
                {
                    _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
                    _tArgs.SubTitle = "Import Instances";
                    _tArgs.Description = "Processing Instance Data. Please Wait.";
                    OnProgressStatus(_tArgs);

                    _eServer.Data.RefreshEntities();

                    if (tStruct.IncludeEntityData && !xReader.IsEmptyElement)
                    {
                        xReader.Read();
                        while (xReader.NodeType != XmlNodeType.EndElement)
                        {
                            CInstance objInstance = new CInstance();
                            // Deserialize is outside the try, so a malformed instance ends the
                            // import through DoImportProcess rather than being logged and skipped.
                            objInstance.Deserialize(xReader);

                            try
                            {
                                CWMEnterpriseEntity enterpriseEntity = _eServer.Data.GetEntityByName(objInstance.EntityName);
                                if (enterpriseEntity != null)
                                {
                                    if (enterpriseEntity.IsEnabled)
                                    {
                                        CInstance currentInstance = _eServer.Data.GetInstances(objInstance.EntityName);

                                        // The server's current schema for the entity decides
                                        // whether any items are sent, not the schema in the file.
                                        // An entity without local fields receives nothing.
                                        if (currentInstance.InstanceData.instanceSchema.localFields != null &&
                                            currentInstance.InstanceData.instanceSchema.localFields.Length > 0)
                                        {
                                            foreach (WmInstanceItem instanceItem in objInstance.InstanceData.instanceItems)
                                            {
                                                try
                                                {
                                                    // Items are sent one at a time, so a failing item is
                                                    // logged and the rest of the instance still goes
                                                    // through.
                                                    _eServer.Data.InstanceUpdate(objInstance, instanceItem);
                                                }
                                                catch (Exception exc)
                                                {
                                                    WriteLog(exc);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            _lStruct.Description = "Instance: " + objInstance.ToString() +
                                                                    "\n Entity: " + objInstance.EntityName +
                                                                    " - Instance has no local fields!";

                                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                        }
                                    }
                                    else
                                    {
                                        _lStruct.Description = "Entity for the Instance is not enabled: " + objInstance.EntityName +
                                                                " - Instance is not Imported!";

                                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                    }
                                }
                                else
                                {
                                    _lStruct.Description = "Entity for the Instance is not Found: " + objInstance.EntityName +
                                                            " - Instance is not Imported!";

                                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                                }
                            }
                            catch (Exception exc)
                            {
                                WriteLog(exc);
                            }
                        }
                        // Consumes the Instances end tag.
                        xReader.ReadEndElement();

                        _lStruct.Description = "** - End Import InstanceData";
                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                    }
                    else
                    {
                        _lStruct.Description = "Skip InstanceData - Not Selected For Import or Element Is Empty";
                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                        xReader.Skip();
                    }
                }
            }

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoInstanceDataImport";
            _lStruct.Description = "** - End InstanceData Import Process";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
        }

        /// <summary>
        /// Deserializes the whole Folders array and creates all folders in one service call. A
        /// failed call is logged, and the section end tag is still read.
        /// </summary>
        private void DoFoldersImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description = "Process Folders Information";
            _tArgs.SubTitle = "Import Folders";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoFoldersImport";

            if (tStruct.IncludeFolders && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start Folders Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();

                // Built by the same helper that DoFoldersExport uses, so the element written on
                // export is the one read here.
                XmlSerializer serializer = FolderSerializer();
                WmReportDefinition.Folder[] folderDefs = (WmReportDefinition.Folder[])serializer.Deserialize(xReader);

                try
                {
                    RDSS.createAllFolders(folderDefs);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }

                xReader.ReadEndElement();

                _lStruct.Description = "** - End Folders Import ";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                _lStruct.Description = "Skip Folders Import - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                xReader.Skip();
            }
        }

        private void DoReportResultsImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            // The ReportResults section is passed over whole without being read.
            xReader.Skip();
        }

        /// <summary>
        /// Sorts report definitions by data source, putting those with no data source key or an
        /// empty name under Enterprise, then sends each group in chunks. Enterprise definitions are
        /// always imported. Others are imported only if their source is selected and
        /// IsModuleDSAvailable confirms it is created and active.
        /// </summary>
        private void DoReportDefImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description = "Process Report Definition";
            _tArgs.SubTitle = "Import Report Definitions";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoReportDefImport";
            

            if (tStruct.IncludeRptDefinitions && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start Report Definitions Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                xReader.Read();

                XmlSerializer serializer = ReportDefinitionSerializer();
                WmReportDefinition.WmReportDefValue[] reportDefs = (WmReportDefinition.WmReportDefValue[])serializer.Deserialize(xReader);

                if (reportDefs != null)
                {
                    if (reportDefs.Length > 0)
                    {
                        Hashtable htDS = new Hashtable();
                        string sDSName = "";
                        for (int iCounter = 0; iCounter < reportDefs.Length; iCounter++)
                        {
                            if (reportDefs[iCounter].dataSourcePk == null || reportDefs[iCounter].dataSourcePk.name == "")
                            {
                                sDSName = "Enterprise";
                            }
                            else
                            {
                                sDSName = reportDefs[iCounter].dataSourcePk.name;
                            }
                            // Definitions whose source is not selected are dropped here, before
                            // any grouping.
                            if (sDSName == "Enterprise" || ImportDS(sDSName, tStruct))
                            {
                                if (htDS.ContainsKey(sDSName))
                                {
                                    ArrayList aReportDefs = htDS[sDSName] as ArrayList;
                                    aReportDefs.Add(reportDefs[iCounter]);
                                }
                                else
                                {
                                    ArrayList aReportDefs = new ArrayList();
                                    aReportDefs.Add(reportDefs[iCounter]);
                                    htDS.Add(sDSName, aReportDefs);
                                }
                            }
                        }

                        // The import is broken up into chunks of ReportDefinitions.
                        foreach (DictionaryEntry de in htDS)
                        {
                            // An abort returns without reading the rest of the section.
                            // DoImportProcess stops before touching the reader again.
                            if (callback.IsAborting)
                            {
                                return;
                            }
                            if (de.Key.ToString() == "Enterprise" || IsModuleDSAvailable(de.Key.ToString(), tStruct, "Import Report Definition Information"))
                            {
                                ArrayList aReportDefs   = de.Value as ArrayList;
                                // With a chunk size of 50 and 120 definitions, the calls carry 50,
                                // 50 and then 20. A configured size below 1 sends the whole group
                                // in one call.
                                int total               = Constants.APP_EXPORT_CHUNKSIZE < 1 ? aReportDefs.Count : Constants.APP_EXPORT_CHUNKSIZE;
                                try
                                {
                                    for (int i = 0; i < aReportDefs.Count && aReportDefs.Count > 0; i+=total)
                                    {
                                        if ((aReportDefs.Count - i) < total)
                                            total = aReportDefs.Count - i;
                                        ArrayList chunk = aReportDefs.GetRange(i, total);
                                        try
                                        {
                                            WmReportDefinition.WmReportDefValue[] rda = (WmReportDefinition.WmReportDefValue[])chunk.ToArray(typeof(WmReportDefinition.WmReportDefValue));
                                            RDSS.createAllRepDefs(rda);
                                        }
                                        catch(Exception wme)
                                        {
                                            // A failed chunk is logged with its start position and
                                            // size, and the following chunks are still sent.
                                            _lStruct.Description = String.Format("Error in CreateAllRepDefs Position: {0} \nChunk Size: {1} \nException: {2}", i, total, wme.Message);
                                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                                        }
                                    }
                                }
                                catch (Exception exc)
                                {
                                    WriteLog(exc);
                                    continue;
                                }
                            }
                            if (callback.IsAborting)
                            {
                                return;
                            }
                        }
                        if (callback.IsAborting)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    _lStruct.Description = string.Format("Skip Report Definitions Import - Array is Empty");
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                    xReader.Skip();
                    return;
                }
                // Reached for any non-null array, including an empty one, and consumes the
                // ReportDefinitions end tag.
                xReader.ReadEndElement();
                _lStruct.Description = "** - End Import Report Definitions";                
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                _lStruct.Description = "Skip Report Definitions - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                xReader.Skip();
            }
        }

        /// <summary>
        /// Deserializes the Schedules array and creates every schedule in one call. A failed call
        /// is logged, and the end tag is still read.
        /// </summary>
        private void DoScheduleDefImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description = "Process Schedule Information";
            _tArgs.SubTitle = "Import Schedules";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoScheduleDefImport";

            if (tStruct.IncludeSchedules && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start Schedule Definitions Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();

                XmlSerializer serializer = ScheduleSerializer();
                // Uses the same ScheduleSerializer overrides as the export, so
                // scheduledDocumentKey is read back as the key type that was written.
                WmReportDefinition.WmScheduleValue[] scheduleDefs = (WmReportDefinition.WmScheduleValue[])serializer.Deserialize(xReader);

                try
                {
                    RDSS.createAllSchedules(scheduleDefs);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }

                xReader.ReadEndElement();

                _lStruct.Description = "** - End Import Schedule Definitions";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Description = "Skip Schedule Definitions Import - Not Selected For Import or" +
                                        " Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }

        private void DoProspectPagesImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            // The ProspectPages section is passed over whole without being read.
            xReader.Skip();
        }

        /// <summary>
        /// Keeps only settings whose datasource names an active selected data source, sends those
        /// in a single importSettings call, and logs how many were dropped. With 5 settings read
        /// and 3 kept, the call gets 3 and the log reports 2 skipped. With none kept, no call is
        /// made and all 5 are reported.
        /// </summary>
        private void DoRemoteAutoDownloadImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description = "Process Remote AutoDownload";
            _tArgs.SubTitle = "Import Remote AutoDownload";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoRemoteAutoDownloadImport";

            if (tStruct.IncludeRemoteAutoDownload && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start Remote AutoDownload Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();
                int iRADCount = 0;

                XmlSerializer serializer = RADSerializer();
                RemoteAutoDownload[] radArray = ImportRADRemove(ref iRADCount, (RemoteAutoDownload[])serializer.Deserialize(xReader));

                if (radArray.Length > 0)
                {
                    try
                    {
                        RADSS.importSettings(radArray);
                        if (iRADCount != radArray.Length)
                        {
                            _lStruct.Description = String.Format("Skipping ({0}) Remote AutoDownload Instances - Data sources are unavailable or not active.",
                                                                    (iRADCount - radArray.Length));
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                        }
                    }
                    catch (Exception exc)
                    {
                        WriteLog(exc);
                    }
                }
                else
                {
                    _lStruct.Description = String.Format("Skipping ({0}) Remote AutoDownload Instances - Data sources are unavailable or not active.",
                                                            iRADCount);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                }
                xReader.ReadEndElement();
                _lStruct.Description = "** - End Import Remote AutoDownload";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                _lStruct.Description = "Skip Remote AutoDownload - Not Selected For Import or Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
                xReader.Skip();
            }

        }

        /// <summary>
        /// Returns a new array of the settings whose datasource equals the name of an active entry
        /// in SelectedDS, and reports through iRADCount how many were read. A null input gives an
        /// empty array and a count of 0. It reads tStruct, so it needs an import to have started.
        /// </summary>
        public RemoteAutoDownload[] ImportRADRemove(ref int iRADCount, RemoteAutoDownload[] radArray)
        {
            ArrayList alRAD = null;
            if (radArray != null)
            {
                iRADCount = radArray.Length;
                alRAD = new ArrayList(radArray.Length);
                for (int i = 0; i < radArray.Length; i++)
                {
                    foreach (CDatasource cDS in tStruct.SelectedDS)
                    {
                        if ((cDS.WmDSV.name == radArray[i].datasource) &&
                            (cDS.WmDSV.active))
                        {
                            alRAD.Add(radArray[i]);
                        }
                    }
                }
            }
            else
            {
                iRADCount = 0;
                alRAD = new ArrayList();
            }
            return alRAD.ToArray(typeof(RemoteAutoDownload)) as RemoteAutoDownload[];
        }

        /// <summary>
        /// Runs under IncludeDataSources. The first loop calls IsModuleDSAvailable once per
        /// distinct selected data source; that call can wait, and can remove a source from
        /// SelectedDS. The second loop then sends one association call per entry whose source is
        /// still selected. The try wraps the whole loop, so one failed call stops the remaining
        /// calls.
        /// </summary>
        private void DoGroupLevelAccessImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.Description = "Process Group Level Access Information";
            _tArgs.SubTitle = "Group Level Access";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoGroupLevelAccessImport";

            if (tStruct.IncludeDataSources && !xReader.IsEmptyElement)
            {
                _lStruct.Description = "** - Start  Instance Level Access Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                xReader.Read();

                XmlSerializer serializer = GLASerializer();

                GroupLevelAccess.GroupLevelAccess[] glaArray =
                    (GroupLevelAccess.GroupLevelAccess[])serializer.Deserialize(xReader);

                // The table serves only to visit each data source name once. Its values are not
                // read.
                Hashtable htDS = new Hashtable();
                string sDSName = "";
                for (int iCounter = 0; iCounter < glaArray.Length; iCounter++)
                {
                    sDSName = glaArray[iCounter].datasource.name;
                    if (ImportDS(sDSName, tStruct) && htDS.ContainsKey(sDSName) == false)
                    {
                        htDS.Add(sDSName, glaArray[iCounter]);
                        IsModuleDSAvailable(glaArray[iCounter].datasource.name,
                                                tStruct, "Import Instance Level Access");
                    }
                }

                try
                {
                    for (int i = 0; i < glaArray.Length; i++)
                    {
                        if (ImportDS(glaArray[i].datasource.name, tStruct))
                        {
                            GLAMRS.associateInstancesWithGroup(glaArray[i]);
                        }
                    }
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }
                xReader.ReadEndElement();

                _lStruct.Description = "** - End Import Instance Level Access";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }
            else
            {
                xReader.Skip();
                _lStruct.Description = "Skip Schedule Definitions Import - Not Selected For Import or" +
                                        " Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }

        /// <summary>
        /// Deserializes the ReportGroups array and imports it through ImportReportGroups. Both
        /// steps are inside the try, so a failure in either is logged and the section end tag is
        /// still read.
        /// </summary>
        private void DoReportGroupsImport(TransmitStruct tStruct, XmlTextReader xReader)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle = "Import Report Groups";
            _tArgs.Title = "Import Report Groups";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "StartImport";
            _lStruct.Method = "DoReportGroupsImport";

            if (tStruct.IncludeReportGroups && !xReader.IsEmptyElement)
            {
                _lStruct.Source = "StartImport";
                _lStruct.Description = "** - Start ReportGroups Import Process";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                xReader.Read();

                XmlSerializer serializer = ReportGroupsSerializer();
                try
                {
                    WmReportDefinition.ReportGroup[] arReportGroup = (WmReportDefinition.ReportGroup[])serializer.Deserialize(xReader);
                    this.ImportReportGroups(arReportGroup);
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }

                _lStruct.Description = "** - End Import Report Groups";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                xReader.ReadEndElement();
            }
            else
            {
                xReader.Skip();
                _lStruct.Description = "Skip Report Groups Import - Not Selected For Import or" +
                                        " Element Is Empty";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
        }
        #endregion
        #region Export Methods
        /// <summary>
        /// Runs the export on a thread-pool thread behind a modal progress dialog. The path goes
        /// straight into _xmlFile, bypassing the existence check in the XmlFile setter, because
        /// DoExportProcess creates or overwrites the file.
        /// </summary>
        public Boolean StartExport(String logFile, String fileName)
        {
            LogFile                 = logFile;
            _xmlFile                = fileName;
            _processCompleted       = false;
            _lStruct                = new LogStruct();
            CLogging.ResetCounts();
            ProgressWindow pw       = new ProgressWindow();
            pw.Text                 = "Export Process";
            ThreadPool.QueueUserWorkItem(new WaitCallback(DoExportProcess), pw);
            pw.ShowDialog();
            return _processCompleted;
        }

        /// <summary>
        /// Writes the sections in a fixed order, and returns false as soon as the user aborts
        /// between sections, which makes DoExportProcess delete the partial file. Entity, entity
        /// relationship, enterprise UDC field and instance sections are written only for an
        /// enterprise server.
        /// </summary>
        private Boolean DoAllExportProcessing(IProgressCallback callback, FileStream fs, XmlTextWriter xWriter)
        {
            // Datasources come first, so that on import the data sources are created, and failed
            // ones dropped from the selection, before any section that filters by data source.
            DoDataSourceExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoRolesExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoGroupsExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoUserAccountsExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoGroupLevelAccessExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoFoldersExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            if (_eServer.Data.IsEnterpriseServer)
            {
                DoEntitiesAndFieldsExport(xWriter);
                if (callback.IsAborting)
                {
                    return false;
                }
                DoEntityRelationshipsExport(xWriter);
                if (callback.IsAborting)
                {
                    return false;
                }
            }

            if (_eServer.Data.IsEnterpriseServer)
            {
                DoEnterpriseUdcFieldsExport(xWriter);
                if (callback.IsAborting)
                {
                    return false;
                }
            }

            DoUDCExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            // Mapping is written after Entities. DoEquivalenciesImport defines the entities that
            // DoEntityFieldsImport collected earlier, so this order matters on import.
            DoEquivalenciesExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoRemoteAutoDownloadExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoReportDefExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoReportGroupsExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            DoScheduleDefExport(xWriter);
            if (callback.IsAborting)
            {
                return false;
            }

            // Instance data export is the last thing to do.
            if (_eServer.Data.IsEnterpriseServer)
            {
                DoInstanceDataExport(xWriter);
                if (callback.IsAborting)
                {
                    return false;
                }
            }
            return true;
        }

        // This is the thread that will do all the exporting.
        private void DoExportProcess(object status)
        {
            // The worker for StartExport. It opens the file, writes the AdminTool root, lets
            // DoAllExportProcessing fill in the sections, then either saves the file or deletes it
            // after an abort. Setting _processTotal to 100 makes each section step one percent.
            callback                    = status as IProgressCallback;

            callback.Begin(0, 100);
            callback.Increment(1);
            
            _lStruct.Source             = "Export";
            _lStruct.Method             = "DoExportProcess";
            _lStruct.Description        = "Exporting Data Information   -   Time: " + DateTime.Now;
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Information);
            _processTotal               = 100;
            _processCount               = 1;

            FileStream exportStream     = null;
            XmlTextWriter xWriter       = null;
            try
            {
                // Create a writer that targets the existing filename.
                exportStream            = new FileStream(XmlFile, FileMode.Create);

                // With a null encoding, XmlTextWriter writes UTF-8 and leaves the encoding
                // attribute out of the XML declaration.
                xWriter                 = new XmlTextWriter(exportStream, null);
                xWriter.Formatting      = Formatting.Indented;
                xWriter.WriteStartDocument();
                xWriter.WriteComment("Admin Tool Export File");
                xWriter.WriteStartElement("AdminTool");
                xWriter.WriteAttributeString("Version", CTransform.ApplicationVersion.ToString()); 

               // _tArgs must exist before the first section handler runs, because every handler
               // writes into it.
               _tArgs                   = new CTransmitProgressEventArgs(this, "Export EA Information", "Data Sources", "Exporting Datasource Information",1, 100);
                OnProgressStatus(_tArgs);
                if (DoAllExportProcessing(callback, exportStream, xWriter))
                {
                    // The root and the document are closed only for a complete export. A cancelled
                    // file is deleted instead.
                    xWriter.WriteEndElement();      // close the element
                    xWriter.WriteEndDocument();     // Finish

                    _tArgs.SubTitle     = "Saving XML File";
                    _tArgs.Description  = "Saving Export XML File";
                    OnProgressStatus(_tArgs);

                    _lStruct.Source = "Export";
                    _lStruct.Method = "DoExportProcess";
                    _lStruct.Description    = "Exporting - Save Export File";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    try
                    {
                        xWriter.Flush();
                        exportStream.Flush();
                        CloseFileResources(xWriter, exportStream);
                    }
                    catch (Exception exc)
                    {
                        CDiagnostics.WriteLine("Export", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                        WriteLog(exc);
                    }

                    _tArgs.ProcessedCount        = GetPercentage(_processTotal, _processTotal);
                    _tArgs.Description  = "Export Completed";
                    OnProgressStatus(_tArgs);

                    _lStruct.Source = "Export";
                    _lStruct.Method = "DoExportProcess";
                    _lStruct.Description = "Export Completed  - Time: " + DateTime.Now;
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Information);

                    CompleteMessage(Constants.TransmitType.Export);
                    // Set only on this path, so a cancelled or failed export makes StartExport
                    // return false.
                    _processCompleted = true;
                }
                else
                {
                    _lStruct.Description = "Exporting Data Information Cancelled -   Time: " + DateTime.Now;
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Information);

                    // The writer and stream are closed first, so that the open handle does not
                    // block the delete.
                    CloseFileResources(xWriter, exportStream);
                    DeleteExportXMLFile(XmlFile);
                }
            }
            catch (ThreadAbortException)
            {
                // The abort is logged as an error and the file is left as written so far. The
                // finally block still closes it.
                _lStruct.Description = "Thread Abort Exception  - Time: " + DateTime.Now;
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
            }
            catch (ThreadInterruptedException)
            {
                _lStruct.Description = "Thread Interrupted Exception  - Time: " + DateTime.Now;
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
            }
            catch (Exception exc)
            {
                // A failure no section handled ends the export, which is then not completed.
                WriteLog(exc);
            }
            finally
            {
                // Closed here too, so that a failed or aborted export leaves no file open.
                CloseFileResources(xWriter, exportStream);
                if (callback != null)
                {
                    callback.End();
                }
            }
        }

        /// <summary>
        /// Accepts nulls for either argument, because the finally block in DoExportProcess may run
        /// before either one was created.
        /// </summary>
        private void CloseFileResources(XmlTextWriter xWriter, FileStream fs)
        {
            if (xWriter != null)
            {
                xWriter.Close();
            }
            if (fs != null)
            {
                fs.Close();
            }
        }

        /// <summary>
        /// Does nothing when the file is already gone.
        /// </summary>
        private void DeleteExportXMLFile(string strXMLUrl)
        {
            FileInfo info = new FileInfo(strXMLUrl);
            if (info.Exists)
            {
                info.Delete();
            }
            info = null;
        }

        /// <summary>
        /// Writes only data sources that are configured on the enterprise server and not deleted,
        /// each serialized by CDatasource. The counter in the progress text counts only the sources
        /// written.
        /// </summary>
        private void DoDataSourceExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export DataSources";
            _tArgs.Description      = "Processing DataSource Records";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoDataSourceExport";
            _lStruct.Description    = "Exporting - DataSources Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

            try
            {
                xWriter.WriteStartElement("Datasources");
                int iCounter = 1;
                foreach (CDatasource dataSource in _eServer.DatasourceData.Datasources.Values)
                {
                    if ((dataSource.WmDSV.configuredOnEnterpriseServer) &&
                        (!dataSource.WmDSV.deleted))
                    {
                        dataSource.Serialize(xWriter);
                        _tArgs.Description = "Processing Datasource: " + dataSource.Name + 
                                                " Record No.: " + iCounter++;
                        OnProgressStatus(_tArgs);
                    }
                }
                xWriter.WriteEndElement();
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }
        }

        /// <summary>
        /// SaveRolesAsXML writes its own element. The import routes only an element named Roles to
        /// DoRolesImport, so the two names must agree.
        /// </summary>
        private void DoRolesExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Roles";
            _tArgs.Description      = "Processing Roles Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "Export";
            _lStruct.Method = "DoRolesExport";
            _lStruct.Description = "Exporting - User Roles Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

            try
            {
                _eServer.SecurityData.SaveRolesAsXML(xWriter);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }
        }

        /// <summary>
        /// Groups are delegated to SecurityData in the same way. The import expects an element
        /// named Groups.
        /// </summary>
        private void DoGroupsExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Groups";
            _tArgs.Description      = "Processing Groups Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoGroupsExport";
            _lStruct.Description    = "Exporting - User Groups Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

            try
            {
                _eServer.SecurityData.SaveGroupsAsXML(xWriter);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }
        }

        /// <summary>
        /// User accounts are delegated to SecurityData. The import expects an element named Users.
        /// </summary>
        private void DoUserAccountsExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export User Accounts";
            _tArgs.Description      = "Processing User Accounts Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoUserAccountsExport";
            _lStruct.Description    = "Exporting - User Accounts Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
 
            try
            {
                _eServer.SecurityData.SaveUsersAsXML(xWriter);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }
        }

        /// <summary>
        /// The Folders element is opened before the try and closed after it, so it appears in the
        /// file even when fetching or serializing the folders fails.
        /// </summary>
        private void DoFoldersExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Folders";
            _tArgs.Description      = "Processing Folders Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoFoldersExport";
            _lStruct.Description    = "Exporting - Folders Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("Folders");
            try
            {
                WmReportDefinition.Folder[] folders = this.ExportFolders();
                XmlSerializer serializer = FolderSerializer();
                serializer.Serialize(xWriter, folders);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }
            xWriter.WriteEndElement();                      // Folders
        }

        /// <summary>
        /// Walks the enterprise entity tree and writes one Entity element per node inside Entities.
        /// An empty tree leaves the element empty.
        /// </summary>
        private void DoEntitiesAndFieldsExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Entities and Fields";
            _tArgs.Description      = "Processing Entities and Fields";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoEntityFieldsExport";
            _lStruct.Description    = "Exporting - Entities and Fields Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("Entities");

            TreeView enterpriseEntityTree = _eServer.Data.GetEntityTree();
            if (enterpriseEntityTree.Nodes.Count > 0)
            {
                ExportEntitiesAndFields(enterpriseEntityTree.Nodes, xWriter);
            }
            else
            {
                _lStruct.Description    = "Exporting - Skipped - No Entities or Fields to Export";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }

            xWriter.WriteEndElement();                      // Entities
        }

        /// <summary>
        /// Writes only module versions in their default group that have at least one promoted UDC
        /// field. Each becomes a ModuleVersion holding the serialized module version and a
        /// UDCFields list, the layout DoUDCImport reads back.
        /// </summary>
        private void DoUDCExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export UDC's";
            _tArgs.Description      = "Processing UDC Information";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "StartExport - UDC's";
            _lStruct.Description    = "Exporting - UDC's Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("NominatedUDCs");

            try
            {
                CModuleVersionCollection cModuleVersions = _eServer.Data.GetModuleVersions(true);
                foreach (CModuleVersion moduleVersion in cModuleVersions.Values)
                {
                    if (moduleVersion.WMMVG.defaultGroup)
                    {
                        CWMMVUDCFieldArrayList udcArray = _eServer.Data.GetPromotedUDCFields(moduleVersion);
                        if (udcArray != null && udcArray.Count > 0)
                        {
                            try
                            {
                                _tArgs.Description = "Processing Module Version:( " + moduleVersion.MVName + " )";
                                OnProgressStatus(_tArgs);
                                xWriter.WriteStartElement("ModuleVersion");
                                moduleVersion.Serialize(xWriter);
                                xWriter.WriteStartElement("UDCFields");

                                foreach (CWMMVUDCField udcField in udcArray)
                                {
                                    _tArgs.Description = "Processing Module Version:( " + moduleVersion.MVName + " )" +
                                                            "\n                 UDCField:( " + udcField.Name + " )";
                                    OnProgressStatus(_tArgs);

                                    _lStruct.Description = _tArgs.Description;
                                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                                    try
                                    {
                                        // A field that fails to serialize is logged and the others
                                        // are still written.
                                        udcField.Serialize(xWriter);
                                    }
                                    catch (Exception exc)
                                    {
                                        WriteLog(exc);
                                    }
                                }
                                xWriter.WriteEndElement();           // UDCFields
                                xWriter.WriteEndElement();           // ModuleVersion
                            }
                            catch (Exception exc)
                            {
                                WriteLog(exc);
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // NominatedUDCs
        }

        /// <summary>
        /// Writes every module version as Mapping, then ModuleVersion, then EntityMapping, then
        /// Entity with its FieldMapping list. AddEntityMapping and AddFieldMapping read the same
        /// nesting back.
        /// </summary>
        private void DoEquivalenciesExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Entity and Field Mappings";
            _tArgs.Description      = "Processing Entity and Field Mappings...";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoEquivalenciesExport";
            _lStruct.Description    = "Exporting - Entities and Fields Mapping Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("Mapping");

            try
            {
                CModuleVersionCollection cModuleVersions = _eServer.Data.GetModuleVersions(true);
                foreach (CModuleVersion moduleVersion in cModuleVersions.Values)
                {
                    _tArgs.Description = "Processing Module Version:( " + moduleVersion.MVGName + " )";
                    OnProgressStatus(_tArgs);
                    xWriter.WriteStartElement("ModuleVersion");
                    moduleVersion.Serialize(xWriter);
                    try
                    {
                        xWriter.WriteStartElement("EntityMapping");
                        // Mappings are fetched by module version group name, and field mappings
                        // are then looked up by that group name and the mapping's enterprise
                        // entity name.
                        CWmEntityMappingCollection cEntityCollection = _eServer.Data.GetModuleEntityMapping(moduleVersion.MVGName);
                        foreach (CWmEntityMapping entityMapping in cEntityCollection.Values)
                        {
                            _tArgs.Description = "Mappings Module Version:( " + moduleVersion.MVGName + " )" +
                                                    "\n          Mapped Entity:( " + entityMapping.Name + " )";
                            OnProgressStatus(_tArgs);

                            _lStruct.Description = "Entity Mapping: " + entityMapping.Name +
                                                    " Module: " + moduleVersion.MVGName;
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                            xWriter.WriteStartElement("Entity");
                            entityMapping.Serialize(xWriter);            // Entity Mapping
                            xWriter.WriteStartElement("FieldMapping");
                            try
                            {
                                CWmFieldMappingCollection cFieldCollection = _eServer.Data.GetModuleFieldMapping(moduleVersion.MVGName, entityMapping.WMEM.enterpriseEntityName);
                                foreach (CWmFieldMapping fieldMapping in cFieldCollection.Values)
                                {
                                    if (fieldMapping != null)
                                    {
                                        _tArgs.Description = "Mappings Module Version:( " + moduleVersion.MVGName + " )" +
                                                                "\n          Mapped Entity:( " + entityMapping.Name + " )" +
                                                                "\n           Mapped Field:( " + fieldMapping.Name + " )";
                                        OnProgressStatus(_tArgs);
                                        _lStruct.Description = "Field Mapping: " + fieldMapping.Name +
                                                                " Module: " + moduleVersion.MVGName;
                                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                                        fieldMapping.Serialize(xWriter);       //FieldMapping
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                WriteLog(exc);
                            }
                            xWriter.WriteEndElement();           //FieldMapping
                            xWriter.WriteEndElement();           //Entity
                        }
                        xWriter.WriteEndElement();               //EntityMapping
                    }
                    catch (Exception exc)
                    {
                        WriteLog(exc);
                    }
                    xWriter.WriteEndElement();
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // Mapping
        }

        /// <summary>
        /// Writes instance data only for entities that are both defined and enabled. Any exception
        /// from GetInstances leaves currentInstance null, which is logged at debug level as no data
        /// for that entity.
        /// </summary>
        private void DoInstanceDataExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Instance Data";
            _tArgs.Description      = "Processing Instance Data";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoInstanceDataExport";
            _lStruct.Description    = "Exporting - Instance Data Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("Instances");

            foreach (CWMEnterpriseEntity eEntity in _eServer.Data.GetEntities().Values)
            {
                _tArgs.Description = "Processing Instances for: ( " + eEntity.Name + ") Entity.  Please wait.";
                OnProgressStatus(_tArgs);

                if (eEntity.IsDefined && eEntity.IsEnabled)
                {
                    try
                    {
                        CInstance currentInstance = null;
                        try
                        {
                            currentInstance = _eServer.Data.GetInstances(eEntity.Name);
                        }
                        catch
                        {
                        }
                     
                        if(currentInstance != null)
                        {
                            currentInstance.Serialize(xWriter);
                        }
                        else
                        {
                            _lStruct.Description = "Instaces for Entity: - " + eEntity.Name + " - No Instance Data Found.";
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                        }
                    }
                    catch (Exception exc)
                    {
                        _lStruct.Source = "Export";
                        _lStruct.Method = "DoInstanceDataExport";
                        _lStruct.Description = "Exporting: " + exc.Message;
                        WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
                    }
                }
                else
                {
                    _lStruct.Description = "Skipping Instaces for Entity: - " + eEntity.Name + " Entity is not Defined and not Enabled.";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                }
            }
            xWriter.WriteEndElement();                      // Instances
        }

        /// <summary>
        /// The ReportDefinitions element wraps one array serialized with the busyHour overrides
        /// that DoReportDefImport also uses.
        /// </summary>
        private void DoReportDefExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Reports Definitions";
            _tArgs.Description      = "Processing Report Definitions...";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoReportDefExport";
            _lStruct.Description    = "Exporting - Report Definitions";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("ReportDefinitions");

            try
            {
                WmReportDefinition.WmReportDefValue[] reportDefValues = this.ExportReportDefinitions();
                XmlSerializer serializer = ReportDefinitionSerializer();
                serializer.Serialize(xWriter, reportDefValues);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // ReportDefinitions
        }

        private void DoReportResultsExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle = "Export Report Results";
            _tArgs.Description = "Processing Report Results...";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "Export";
            _lStruct.Method = "DoReportResultsExport";
            _lStruct.Description = "Exporting - Report Results";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
        }

        /// <summary>
        /// The Schedules element wraps one array serialized with the scheduledDocumentKey overrides
        /// that DoScheduleDefImport also uses.
        /// </summary>
        private void DoScheduleDefExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle = "Export Schedule Definitions";
            _tArgs.Description = "Processing Schedule Definitions...";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "Export";
            _lStruct.Method = "DoScheduleDefExport";
            _lStruct.Description = "Exporting - Schedules Definitions";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("Schedules");

            try
            {
                WmReportDefinition.WmScheduleValue[] scheduleValues = this.ExportSchedules();
                XmlSerializer serializer = ScheduleSerializer();
                serializer.Serialize(xWriter, scheduleValues);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // Schedules
        }

        /// <summary>
        /// Server mode writes the service's exported XML text into ProspectPages without escaping.
        /// Local mode serializes the Page array from getAllPages. The chosen mode is recorded on
        /// the element as an attribute named SerializationType, with a value such as Server.
        /// </summary>
        private void DoProspectPagesExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle = "Export Prospect Pages";
            _tArgs.Description = "Processing Prospect Pages...";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "Export";
            _lStruct.Method = "DoProspectPagesExport";
            _lStruct.Description = "Exporting - Prospect Pages";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            _lStruct.Description = "\t\tSerialization Type: " + ExportSerializationType.ToString();
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

            xWriter.WriteStartElement("ProspectPages");
            xWriter.WriteAttributeString(typeof(SerializationType).Name, ExportSerializationType.ToString());

            try
            {
                if (ExportSerializationType == SerializationType.Server)
                {
                    _lStruct.Description = "Retrieve Prospect Pages from server - Start: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    // Get whole page from server.  Export in server friendly format
                    string xmlPageData = ExportProspectPages();

                    _lStruct.Description = "Retrieve Prospect Pages from server - End: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    _lStruct.Description = "Writing data to file - Start: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    // ExportProspectPages returns null after a logged failure, and the element
                    // then stays empty.
                    if (xmlPageData != null)
                    {
                        // This should disable escaping as long as the data is valid XML.
                        xWriter.WriteRaw(xmlPageData);
                    }

                    _lStruct.Description = "Writing data to file - end: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                }
                else
                {
                    _lStruct.Description = "Retrieve Prospect Pages from server - Start: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    WmMyProspectPage.Page[] pagesArray = PPSS.getAllPages();

                    _lStruct.Description = "Retrieve Prospect Pages from server - End: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    _lStruct.Description = "Writing data to file - Start: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    XmlSerializer serializer = PPSerializer();
                    serializer.Serialize(xWriter, pagesArray);

                    _lStruct.Description = "Writing data to file - end: " + DateTime.Now.ToString(DATE_FORMAT);
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // ProspectPages
        }

        /// <summary>
        /// Serializes every setting from getAllSettings. Filtering by data source happens only on
        /// import, in ImportRADRemove.
        /// </summary>
        private void DoRemoteAutoDownloadExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle = "Export Remote AutoDownload";
            _tArgs.Description = "Processing Remote AutoDownload...";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "Export";
            _lStruct.Method = "DoRemoteAutoDownloadExport";
            _lStruct.Description = "Exporting - Remote AutoDownload";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("RemoteAutoDownload");

            try
            {
                RemoteAutoDownload[] radArray = RADSS.getAllSettings();
                XmlSerializer serializer = RADSerializer();
                serializer.Serialize(xWriter, radArray);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // RemoteAutoDownload
        }

        /// <summary>
        /// Serializes the result of getSelectedInstancesForAll. The import sends back only entries
        /// whose data source is still selected.
        /// </summary>
        private void DoGroupLevelAccessExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Group Level Access";
            _tArgs.Description      = "Processing Group Level Access...";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoGroupLevelAccessExport";
            _lStruct.Description    = "Exporting - Group Level Access";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("GroupLevelAccess");

            try
            {
                GroupLevelAccess.GroupLevelAccess[] glaArray = GLAMRS.getSelectedInstancesForAll();
                XmlSerializer serializer = GLASerializer();
                serializer.Serialize(xWriter, glaArray);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // GroupLevelAccess
        }

        private void DoReportGroupsExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle = "Export Report Groups";
            _tArgs.Description = "Processing Report Groups...";
            OnProgressStatus(_tArgs);

            _lStruct.Source = "Export";
            _lStruct.Method = "DoReportGroupsExport";
            _lStruct.Description = "Exporting - Report Groups";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("ReportGroups");

            try
            {
                WmReportDefinition.ReportGroup[] rgArray = this.ExportReportGroups();
                XmlSerializer serializer = ReportGroupsSerializer();
                serializer.Serialize(xWriter, rgArray);
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // ReportGroups
        }

        /// <summary>
        /// An empty relationship array writes no child element, so the element is self-closed and
        /// the import skips it as empty.
        /// </summary>
        private void DoEntityRelationshipsExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Entity Relationships";
            _tArgs.Description      = "Processing Entity Relationships...";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoEntityRelationshipsExport";
            _lStruct.Description    = "Exporting - Entity Relationships";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            xWriter.WriteStartElement("EntityRelationships");

            try
            {
                EntityRelationship[] arEntityRel = this.ExportEntityRelationships();

                if (arEntityRel.Length != 0)
                {
                    XmlSerializer serializer = EntityRelationshipSerializer();
                    serializer.Serialize(xWriter, arEntityRel);
                }
            }
            catch (Exception exc)
            {
                WriteLog(exc);
            }

            xWriter.WriteEndElement();                      // EntityRelationships
        }

        /// <summary>
        /// Collects the fields of every enterprise entity in the tree, at any depth, into one list
        /// and writes them as a single array, matching the single Deserialize in
        /// DoEnterpriseUdcFieldsImport.
        /// </summary>
        private void DoEnterpriseUdcFieldsExport(XmlTextWriter xWriter)
        {
            _tArgs.ProcessedCount   = GetPercentage(_processCount++, _processTotal);
            _tArgs.SubTitle         = "Export Enterprise UDC Fields";
            _tArgs.Description      = "Processing Enterprise UDC Fields";
            OnProgressStatus(_tArgs);

            _lStruct.Source         = "Export";
            _lStruct.Method         = "DoEnterpriseUdcFieldsExport";
            _lStruct.Description    = "Exporting - Enterprise UDC Fields Information";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

            xWriter.WriteStartElement("EnterpriseUDCFields");

            TreeView enterpriseEntityTree   = _eServer.Data.GetEntityTree();
            ArrayList ifFieldCol            = new ArrayList();

            if (enterpriseEntityTree.Nodes.Count > 0)
            {
                ExportEnterpriseUdcEntitiesAndFields(enterpriseEntityTree.Nodes, ifFieldCol);
                EnterpriseUdcField[] arIntegrationFields = new EnterpriseUdcField[ifFieldCol.Count];
                // ArrayList.ToArray returns object[], so the elements are copied into a typed
                // EnterpriseUdcField[], which the array serializer needs.
                Array.Copy(ifFieldCol.ToArray(), arIntegrationFields, ifFieldCol.Count);
                SerializeExportedEntUdcFieldArray(arIntegrationFields, xWriter);
            }
            else
            {
                _lStruct.Description = "Exporting - Skipped - No Enterprise UDC Fields to Export";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            }

            xWriter.WriteEndElement();                      // EnterpriseUDCFields
        }
        
        /// <summary>
        /// Reads one EntityMapping element. For each Entity, it adds the entity mapping unless the
        /// group already maps that enterprise entity, then reads the Entity's FieldMapping child.
        /// An existing entity mapping is kept and only its missing field mappings are added. The
        /// reader is left past the EntityMapping end tag.
        /// </summary>
        private void AddEntityMapping(CModuleVersion moduleVersion, XmlTextReader xReader)
        {
            // If this is an empty element there is nothing to do.... so skip...
            if (xReader.IsEmptyElement)
            {
                xReader.Skip();
                return;
            }
            xReader.Read();

            CWmEntityMappingCollection cWmEntCollection = _eServer.Data.GetModuleEntityMapping(moduleVersion.MVGName);
            int total = 100;
            int iCount = 0;
            int progress = 0;
            while (xReader.NodeType != XmlNodeType.EndElement)
            {
                // Read steps from the Entity start tag onto the serialized entity mapping. After
                // Deserialize, the reader is on FieldMapping.
                xReader.Read();
                CWmEntityMapping EntityMapping = new CWmEntityMapping();
                EntityMapping.Deserialize(xReader);

                // The bar cycles 0 to 99 percent per block of 100 entity mappings.
                progress = iCount++ % total;
                _tArgs.ProcessedCount       = GetPercentage(progress, total);
                _tArgs.SubTitle             = "Import Equivalencies - Module Version:(" + moduleVersion.MVGName + ")";
                _tArgs.Description          = "Processing Map Entity:(" + EntityMapping.WMEM.enterpriseEntityName + ")";
                OnProgressStatus(_tArgs);

                // Contains checks the collection fetched once above, keyed by enterprise entity
                // name. Mappings added during this loop are not added to it.
                if (!cWmEntCollection.Contains(EntityMapping.WMEM.enterpriseEntityName))
                {
                    try
                    {
                        _eServer.Data.SetMappedEntityName(moduleVersion.MVGName,
                                                            EntityMapping.WMEM.enterpriseEntityName,
                                                            EntityMapping.WMEM.moduleVersionEntityName);
                        if (_eServer.Data.LastServerCallError != null)
                        {
                            _lStruct.Description = "Entity Mapping: " + EntityMapping.Name.Trim() + " for Module: " +
                                                    moduleVersion.MVGName + " - was not added!\n Error: " + _eServer.Data.LastServerCallErrorMsg;
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                            // When the entity mapping could not be set, its FieldMapping element
                            // is skipped, and ReadEndElement below closes Entity.
                            xReader.Skip();
                        }
                        else
                        {
                            if (!xReader.IsEmptyElement)
                            {
                                AddFieldMapping(moduleVersion, xReader, EntityMapping.WMEM.enterpriseEntityName);
                            }
                            else
                            {
                                xReader.Skip();
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        WriteLog(exc);
                    }
                }
                else
                {
                    _lStruct.Description = "Entity Mapping: " + EntityMapping.WMEM.enterpriseEntityName.Trim() +
                                            " for Module: " + moduleVersion.MVGName + " - already exists!";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                    if (!xReader.IsEmptyElement)
                    {
                        AddFieldMapping(moduleVersion, xReader, EntityMapping.WMEM.enterpriseEntityName);
                    }
                    else
                    {
                        xReader.Skip();
                    }

                }
                // Closes the Entity element.
                xReader.ReadEndElement();       // Entity Mapping
            }

            // Closes the EntityMapping element.
            xReader.ReadEndElement();
        }

        /// <summary>
        /// Expects the reader on a non-empty FieldMapping element. It reads each field mapping up
        /// to the end tag and adds those whose enterprise field name is missing from the entity's
        /// current mappings. The set call uses the entity names stored in each field mapping, while
        /// the existence check uses entityName from the enclosing Entity.
        /// </summary>
        private void AddFieldMapping(CModuleVersion moduleVersion, XmlTextReader xReader, String entityName)
        {
            xReader.Read();
            CWmFieldMappingCollection cWmFieldCol = _eServer.Data.GetModuleFieldMapping(moduleVersion.MVGName, entityName);
            while (xReader.NodeType != XmlNodeType.EndElement)
            {
                CWmFieldMapping FieldMapping = new CWmFieldMapping();
                FieldMapping.Deserialize(xReader);
                _tArgs.SubTitle     = "Import Equivalencies - Module Version:(" + moduleVersion.MVGName + ")";
                _tArgs.Description  = "Processing Map Entity:(" + entityName + ") -*- Map Field:(" +
                                        FieldMapping.WMFM.enterpriseFieldName + ")";
                OnProgressStatus(_tArgs);

                if (!cWmFieldCol.Contains(FieldMapping.WMFM.enterpriseFieldName))
                {
                    try
                    {
                        _eServer.Data.SetMappedFieldName(moduleVersion.MVGName,
                                                            FieldMapping.WMFM.enterpriseEntityName,
                                                            FieldMapping.WMFM.enterpriseFieldName,
                                                            FieldMapping.WMFM.moduleVersionEntityName,
                                                            FieldMapping.WMFM.moduleVersionFieldName);

                        if (_eServer.Data.LastServerCallError != null)
                        {
                            _lStruct.Description = "Field Mapping for Module: " + moduleVersion.MVGName +
                                                    " Entity: " + entityName + " - was not added!\n\n Error: " +
                                                    _eServer.Data.LastServerCallErrorMsg;
                            // A server-side rejection is logged only at debug level, and the loop
                            // continues with the next field mapping.
                            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                        }
                    }
                    catch (Exception exc)
                    {
                        WriteLog(exc);
                    }
                }
                else
                {
                    _lStruct.Description = "Field Mapping: " + FieldMapping.WMFM.enterpriseFieldName.Trim() +
                                            " for Entity: " + entityName + " - already exists!";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                }
            }

            xReader.ReadEndElement();
        }

        #region ESS PPs
        /// <summary>
        /// Built on first access from the server's prospect pages URL and credentials, with a
        /// Timeout of 900000 milliseconds, which is 15 minutes. These values are read once, so
        /// later changes on the server object do not reach this proxy.
        /// </summary>
        public WmMyProspectPageSessionService PPSS
        {
            get
            {
                if (_PPSS == null)
                {
                    _PPSS = new WmMyProspectPageSessionService();
                    _PPSS.Url = _eServer.ProspectPagesURL;
                    _PPSS.Credentials = _eServer.NetworkCredentials;
                    _PPSS.PreAuthenticate = true;
                    _PPSS.Timeout = 900000;
                }
                return _PPSS;
            }
        }

        /// <summary>
        /// Returns the service's exported XML text, or null after logging a failure.
        /// </summary>
        public string ExportProspectPages()
        {
            try
            {
                return PPSS.exportPages();
            }
            catch (Exception exc)
            {
                CDiagnostics.WriteLine("ExportProspectPages", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                WriteLog(exc);
            }
            return null;
        }

        /// <summary>
        /// Returns true on success and never false. Any failure is thrown on to the caller.
        /// </summary>
        public bool ImportProspectPages(String importXML)
        {
            try
            {
                PPSS.importPages(importXML);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }
        /// <summary>
        /// A new serializer is built on each call; the plain type constructor reuses the
        /// framework's cached assembly.
        /// </summary>
        private static XmlSerializer PPSerializer()
        {
            return new XmlSerializer(typeof(WmMyProspectPage.Page[]));
        }
        #endregion
        #region ESS RADs
        /// <summary>
        /// Built on first access from the server's remote auto-download URL, with the same
        /// credentials and 15-minute timeout as the other proxies.
        /// </summary>
        public WmRemoteAutoDownloadSessionService RADSS
        {
            get
            {
                if (_RADSS == null)
                {
                    _RADSS = new WmRemoteAutoDownloadSessionService();
                    _RADSS.Url = _eServer.RemoteAutoDownloadURL;
                    _RADSS.Credentials = _eServer.NetworkCredentials;
                    _RADSS.PreAuthenticate = true;
                    _RADSS.Timeout = 900000;
                }
                return _RADSS;
            }
        }

        /// <summary>
        /// Used by both the remote auto-download export and the import, so the two sides share one
        /// element layout.
        /// </summary>
        private static XmlSerializer RADSerializer()
        {
            return new XmlSerializer(typeof(WmRemoteAutoDownload.RemoteAutoDownload[]));
        }
        #endregion
        #region ESS GLAs
        /// <summary>
        /// Built on first access from the server's group level access URL, with a 15-minute
        /// timeout.
        /// </summary>
        public GroupLevelAccessManagerRemoteService GLAMRS
        {
            get
            {
                if (_GLAMRS == null)
                {
                    _GLAMRS = new GroupLevelAccessManagerRemoteService();
                    _GLAMRS.Url = _eServer.GroupLevelAccessURL;
                    _GLAMRS.Timeout = 900000;
                    _GLAMRS.Credentials = _eServer.NetworkCredentials;
                    _GLAMRS.PreAuthenticate = true;
                }
                return _GLAMRS;
            }
        }

        /// <summary>
        /// Shared by the group level access export and import.
        /// </summary>
        private static XmlSerializer GLASerializer()
        {
            return new XmlSerializer(typeof(GroupLevelAccess.GroupLevelAccess[]));
        }
        #endregion
        #region ESS WM EntMap
        /// <summary>
        /// Built on first access from the server's enterprise data service URL. Enterprise UDC
        /// fields and entity relationships go through it.
        /// </summary>
        public WmEnterpriseMappingSessionService EMSS
        {
            get
            {
                if (_EMSS == null)
                {
                    _EMSS = new WmEnterpriseMappingSessionService();
                    _EMSS.Url = _eServer.EntDataServiceURL;
                    _EMSS.Credentials = _eServer.NetworkCredentials;
                    _EMSS.PreAuthenticate = true;
                    _EMSS.Timeout = 900000;
                }
                return _EMSS;
            }
        }
        #endregion
        #region ESS WmReportDefinitions and ReportGroups / Folder, Schedule, Report
        /// <summary>
        /// Built on first access from the server's report definitions URL. Folders, schedules,
        /// report definitions and report groups all go through it.
        /// </summary>
        public WmReportDefinitionSessionService RDSS
        {
            get
            {
                if (_RDSS == null)
                {
                    _RDSS = new WmReportDefinitionSessionService();
                    _RDSS.Url = _eServer.ReportDefinitionsURL;
                    _RDSS.Credentials = _eServer.NetworkCredentials;
                    _RDSS.PreAuthenticate = true;
                    _RDSS.Timeout = 900000;
                }
                return _RDSS;
            }
        }

        /// <summary>
        /// Returns null after logging a failure, and DoReportDefExport passes that null on to the
        /// serializer.
        /// </summary>
        public WmReportDefinition.WmReportDefValue[] ExportReportDefinitions()
        {
            WmReportDefinition.WmReportDefValue[] reportDefValues = null;

            try
            {
                reportDefValues = RDSS.getAllReportDefs();
            }
            catch (Exception exc)
            {
                CDiagnostics.WriteLine("GetExportXML", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                WriteLog(exc);
            }

            return reportDefValues;
        }

        /// <summary>
        /// Returns true on success and never false. Any failure is thrown on to the caller.
        /// </summary>
        public bool ImportReportDefinitions(WmReportDefinition.WmReportDefValue[] ReportDefs)
        {
            try
            {
                RDSS.createAllRepDefs(ReportDefs);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// Returns null after logging a failure.
        /// </summary>
        public WmReportDefinition.Folder[] ExportFolders()
        {
            WmReportDefinition.Folder[] folders = null;

            try
            {
                folders = RDSS.getAllFolders();
            }
            catch (Exception exc)
            {
                CDiagnostics.WriteLine("ExportFolders", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                WriteLog(exc);
            }

            return folders;
        }

        /// <summary>
        /// Any failure is thrown on to the caller rather than returned as false.
        /// </summary>
        public bool ImportFolders(WmReportDefinition.Folder[] FolderDefs)
        {
            try
            {
                RDSS.createAllFolders(FolderDefs);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// Returns null after logging a failure.
        /// </summary>
        public WmReportDefinition.WmScheduleValue[] ExportSchedules()
        {
            WmReportDefinition.WmScheduleValue[] scheduleValues = null;

            try
            {
                scheduleValues = RDSS.getAllSchedules();
            }
            catch (Exception exc)
            {
                CDiagnostics.WriteLine("GetScheduleXML", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                WriteLog(exc);
            }

            return scheduleValues;
        }

        /// <summary>
        /// Any failure is thrown on to the caller rather than returned as false.
        /// </summary>
        public bool ImportSchedules(WmReportDefinition.WmScheduleValue[] ScheduleDefs)
        {
            try
            {
                RDSS.createAllSchedules(ScheduleDefs);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// Any failure is thrown on to the caller. DoReportGroupsImport catches it and logs it.
        /// </summary>
        public bool ImportReportGroups(WmReportDefinition.ReportGroup[] ReportGrps)
        {
            try
            {
                RDSS.importReportGroups(ReportGrps);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }

        /// <summary>
        /// Returns null after logging a failure.
        /// </summary>
        public WmReportDefinition.ReportGroup[] ExportReportGroups()
        {
            ReportGroup[] rg_Groups = null;

            try
            {
                rg_Groups = RDSS.exportReportGroups();
            }
            catch (Exception exc)
            {
                CDiagnostics.WriteLine("ExportReportGroups", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                WriteLog(exc);
            }

            return rg_Groups;
        }
        #endregion
        #region ESS WmApiEntity, EnterpriseUdcField (Enterprise UDC Fields and Entities/Fields)
        /// <summary>
        /// Returns the enterprise UDC fields of one entity, or null after logging a failure.
        /// </summary>
        public EnterpriseUdcField[] ExportEnterpriseUDCFields(WmApiEntity apiEntity)
        {
            EnterpriseUdcField[] wm_eField = null;
            try
            {
                wm_eField = EMSS.exportEnterpriseUdcFields(apiEntity);
            }
            catch (Exception exc)
            {
                CDiagnostics.WriteLine("ExportEntityRelationships", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                WriteLog(exc);
            }

            return wm_eField;
        }

        /// <summary>
        /// An empty array writes nothing, so the enclosing element is self-closed and the import
        /// skips it.
        /// </summary>
        private void SerializeExportedEntUdcFieldArray(EnterpriseUdcField[] arEntUdcFields, XmlTextWriter xWriter)
        {
            _tArgs.Description = "\nProcessing Enterprise UDC Fields";
            OnProgressStatus(_tArgs);

            if (arEntUdcFields.Length != 0)
            {
                XmlSerializer serializer = EnterpriseUDCFieldSerializer();
                serializer.Serialize(xWriter, arEntUdcFields);
            }
        }

        /// <summary>
        /// Visits each node, then its children, depth-first. Only nodes whose entity is an
        /// enterprise entity contribute fields. A failure at one node is logged, and that node's
        /// children are then not visited.
        /// </summary>
        private void ExportEnterpriseUdcEntitiesAndFields(TreeNodeCollection tn, IList ifFieldCol)
        {
            for (int i = 0; i < tn.Count; i++)
            {
                try
                {
                    CWMEnterpriseEntity enterpriseEntity = tn[i].Tag as CWMEnterpriseEntity;

                    if (enterpriseEntity.IsEnterpriseEntity())
                    {
                        EnterpriseUdcField[] arIntegrationFields = ExportEnterpriseUDCFields(enterpriseEntity.WmEE);

                        if (arIntegrationFields.Length != 0)
                        {
                            for (int iCount = 0; iCount < arIntegrationFields.Length; iCount++)
                            {
                                ifFieldCol.Add(arIntegrationFields[iCount]);
                            }
                        }
                    }
                    if (tn[i].Nodes.Count > 0)
                    {
                        ExportEnterpriseUdcEntitiesAndFields(tn[i].Nodes, ifFieldCol);
                    }
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }
            }
        }
        /// <summary>
        /// Any failure is thrown on to the caller rather than returned as false.
        /// </summary>
        public bool ImportEnterpriseUDCFields(EnterpriseUdcField[] EntUdcFields)
        {
            try
            {
                EMSS.importEnterpriseUdcFields(EntUdcFields);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }
        #endregion
        #region ESS Entity Relationships
        /// <summary>
        /// Returns null after logging a failure.
        /// </summary>
        public EntityRelationship[] ExportEntityRelationships()
        {
            EntityRelationship[] er_Entity = null;

            try
            {
                er_Entity = EMSS.getEntityRelationships();
            }
            catch (Exception exc)
            {
                CDiagnostics.WriteLine("ExportEntityRelationships", exc.Message, CDiagnostics.DiagnosticLevel.Error);
                WriteLog(exc);
            }

            return er_Entity;
        }

        /// <summary>
        /// Any failure is thrown on to the caller rather than returned as false.
        /// </summary>
        public bool ImportEntityRelationships(EntityRelationship[] EntityRelationships)
        {
            try
            {
                EMSS.createEntityRelationships(EntityRelationships);
            }
            catch (Exception exc)
            {
                throw exc;
            }
            return true;
        }
        #endregion
        #endregion
        #region Serializers
        private static XmlSerializer EntityRelationshipSerializer()
        {
            return new XmlSerializer(typeof(EntityRelationship[]));
        }

        /// <summary>
        /// The busyHour member of WmReportDefValue can hold one of three derived types. The
        /// overrides list each one as an element choice, so XmlSerializer writes and reads
        /// whichever is present under its type's name. Export and import both build their
        /// serializer here, so both agree on the layout.
        /// </summary>
        private static XmlSerializer ReportDefinitionSerializer()
        {
            XmlAttributeOverrides xao = new XmlAttributeOverrides();
            XmlAttributes xas = new XmlAttributes();
            xas.XmlElements.Add(new XmlElementAttribute(typeof(WmReportDefinition.WmStoredSummary)));
            xas.XmlElements.Add(new XmlElementAttribute(typeof(WmReportDefinition.WmRemoteStoredBH)));
            xas.XmlElements.Add(new XmlElementAttribute(typeof(WmReportDefinition.WmNonStoredBH)));
            xao.Add(typeof(WmReportDefinition.WmReportDefValue), "busyHour", xas);
            return new XmlSerializer(typeof(WmReportDefinition.WmReportDefValue[]), xao);
        }

        private static XmlSerializer FolderSerializer()
        {
            return new XmlSerializer(typeof(WmReportDefinition.Folder[]));
        }

        private static XmlSerializer ReportResultsSerializer()
        {
            return null;
        }

        /// <summary>
        /// scheduledDocumentKey can hold one of four key types, and each is listed as an element
        /// choice so that the key in the file round-trips to the same type.
        /// </summary>
        private static XmlSerializer ScheduleSerializer()
        {
            XmlAttributes xas = new XmlAttributes();
            xas.XmlElements.Add(new XmlElementAttribute(typeof(WmReportDefinition.ReportGroupPk)));
            xas.XmlElements.Add(new XmlElementAttribute(typeof(WmReportDefinition.WmSchedulePk)));
            xas.XmlElements.Add(new XmlElementAttribute(typeof(WmReportDefinition.WmFolderKey)));
            xas.XmlElements.Add(new XmlElementAttribute(typeof(WmReportDefinition.WmReportDefPk)));
            XmlAttributeOverrides xao = new XmlAttributeOverrides();
            xao.Add(typeof(WmReportDefinition.WmScheduleValue), "scheduledDocumentKey", xas);
            return new XmlSerializer(typeof(WmReportDefinition.WmScheduleValue[]), xao);
        }

        private static XmlSerializer ReportGroupsSerializer()
        {
            return new XmlSerializer(typeof(WmReportDefinition.ReportGroup[]));
        }

        /// <summary>
        /// Shared by the enterprise UDC field export and import.
        /// </summary>
        private static XmlSerializer EnterpriseUDCFieldSerializer()
        {
            return new XmlSerializer(typeof(EnterpriseUdcField[]));
        }
        #endregion

        /// <summary>
        /// Logs and reports the error left by the last call made through serviceData.
        /// </summary>
        private bool CheckServerErrorStatus(CBaseServiceAPI serviceData)
        {
            // A true result means the error has already been logged.
            if (serviceData.LastServerCallError != null)
            {
                WriteLog(serviceData.LastServerCallError);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sleeps one minute on each call. It returns true only when more than 60 minutes have
        /// passed since dtStartTime and the user chooses to skip; No restarts the 60-minute window
        /// through the ref parameter. An abort during the sleep returns false, and the caller
        /// checks IsAborting next.
        /// </summary>
        private bool WaitForDSImportToFinish(ref DateTime dtStartTime, String strDSName)
        {
            bool bReturnValue   = false;
            Thread.Sleep(60000);   // Wait 1 minute

            if (callback.IsAborting)
            {
                return bReturnValue;
            }
            DateTime dtNow      = DateTime.Parse(DateTime.Now.ToString());
            TimeSpan tSpan      = dtNow.Subtract(dtStartTime);
            String strMessage   = "";

            if (tSpan.TotalMinutes > 60)
            {
                strMessage  = "Dictionary Import for: [" + strDSName + "] Datasource has exceeded time limit " +
                                "(60 minutes).\nDo you wish to skip the import process for this datasource?\n\n" +
                                "[Selecting No will restart the wait time.]";
                if (MessageBox.Show(strMessage, "Import Wizard", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bReturnValue        = true;
                }
                else
                {
                    dtStartTime         = DateTime.Parse(DateTime.Now.ToString());
                    bReturnValue        = false;
                }
            }

            return bReturnValue;
        }

        /// <summary>
        /// Polls once a minute until the data source is both created and active, and returns true
        /// only in that case. It returns false after removing the source from SelectedDS when the
        /// source is missing or inactive, when a server call reports an error, or when the user
        /// skips it after 60 minutes. An abort returns false without removing it.
        /// </summary>
        private bool IsModuleDSAvailable( String strDSName, TransmitStruct tStruct, String SubTitle)
        {
            int iExist          = 0;
            bool bIsActive      = true;
            bool bReturnValue   = false;

            // Wait for a running dictionary import of the data source to finish.

            _tArgs.Description  = "Testing Datasource:( " + strDSName + " ) - if Created and Active.";
            _tArgs.SubTitle     = "Check for Module DS Availability";
            OnProgressStatus(_tArgs);

            _lStruct.Description= "Testing Datasource:( " + strDSName + " ) - if Created and Active.";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
            // The wait start is taken in whole seconds, the same as in WaitForDSImportToFinish,
            // which compares against it.
            DateTime dtStartTime = DateTime.Parse(DateTime.Now.ToString());

            while ((iExist == 0) && (bIsActive != false))
            {
                _lStruct.Description = "Datasource:( " + strDSName + " )Waiting for Dictionary Import to finish. Please Wait.";
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);

                CDatasources datasources = _eServer.DatasourceData.GetDatasources();
                // Stop waiting if Datasource is not accessible
                if (bReturnValue = CheckServerErrorStatus(_eServer.DatasourceData))
                {
                    break;
                }

                CDatasource cds = datasources[strDSName];
                // A name missing from the freshly read collection counts as inactive.
                bIsActive = cds != null && cds.WmDSV.active;
                iExist = _eServer.Data.IsDataSourceCreated(strDSName);

                // Stop waiting if Datasource is not accessible
                if (bReturnValue = CheckServerErrorStatus(_eServer.Data))
                {
                    break;
                }

                // Created and active means there is no need to wait. Active but not yet created
                // falls through to the one-minute sleep.
                if ((iExist != 0) && (bIsActive != false) && !bReturnValue)
                {
                    break;
                }
                else if ((bIsActive == false) && (iExist == 0))
                {
                    break;
                }
                _tArgs.Description      = String.Format("Datasource:( " + strDSName + " ) - Not created or activated yet.\n\nWaiting...[Start Time: {0}]"+
                    "\n\n*Max initial wait time is 60 minutes before user interaction is required*",dtStartTime.ToString());
                OnProgressStatus(_tArgs);

                // A true result here means the user chose to skip this source, which leads to its
                // removal below.
                if (bReturnValue = WaitForDSImportToFinish(ref dtStartTime, strDSName))
                {
                    break;
                }
                if (callback.IsAborting)
                {
                    return false;
                }
            }
            if (callback.IsAborting)
            {
                return false;
            }
            _tArgs.Description      = "Processing Definitions for: " + strDSName + " Datasource.";
            _tArgs.SubTitle         = SubTitle;
            OnProgressStatus(_tArgs);

            // Only a created, active source with no recorded error or skip gets past this test.
            if ((iExist != 0))
            {
                if (bIsActive)
                {
                    if (!bReturnValue)
                    {
                        return true;
                    }
                }
            }
            
            ImportDSRemove(strDSName, tStruct);
            _lStruct.Description    = "DataSource:( " + strDSName + " ) - Not active or is not present on server " +
                                        "or skipped by user.\n\n" +
                                        " All data with the data source will be excluded from import.";
            WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);        
            return false;
        }

        /// <summary>
        /// Sets the flags on this server's entity found by name, not on the deserialized copy.
        /// Names with no match here are passed over, and a failure on one entity does not stop the
        /// rest.
        /// </summary>
        private void DefineImportedEntities(ArrayList wmeec)
        {
            for (int i = 0; i < wmeec.Count; i++)
            {
                try
                {
                    CWMEnterpriseEntity eEntity = wmeec[i] as CWMEnterpriseEntity;
                    CWMEnterpriseEntity oldEntity = _eServer.Data.GetEntityByName(eEntity.Name);
                    if (oldEntity != null)
                    {
                        oldEntity.IsDefined = true;
                        oldEntity.IsEnabled = true;
                    }
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }
            }
        }

        /// <summary>
        /// Writes an Entity element for each tree node, holding the entity and its Fields, and
        /// closes it before recursing. Child entities therefore appear as siblings at the same
        /// level rather than nested in their parent, which is the flat layout DoEntityFieldsImport
        /// reads.
        /// </summary>
        private void ExportEntitiesAndFields(TreeNodeCollection tn, XmlTextWriter xWriter)
        {
            for (int i = 0; i < tn.Count; i++)
            {
                try
                {
                    CWMEnterpriseEntity entity = tn[i].Tag as CWMEnterpriseEntity;
                    _tArgs.Description = "\nProcessing Entity: ( " + entity.Name + " )";
                    OnProgressStatus(_tArgs);
                    xWriter.WriteStartElement("Entity");
                    entity.Serialize(xWriter);
                    xWriter.WriteStartElement("Fields");
                    foreach (CWMEnterpriseField field in _eServer.Data.GetFields(entity.Name).Values)
                    {
                        _tArgs.Description = "Processing Entity:( " + entity.Name + " )" +
                                                "\n           Fields:( " + field.Name + " )";
                        OnProgressStatus(_tArgs);
                        field.Serialize(xWriter);
                    }
                    xWriter.WriteEndElement();
                    xWriter.WriteEndElement();
                    if (tn[i].Nodes.Count > 0)
                    {
                        ExportEntitiesAndFields(tn[i].Nodes, xWriter);
                    }
                }
                catch (Exception exc)
                {
                    WriteLog(exc);
                }
            }
        }

        /// <summary>
        /// Rounds AmtGiven / TotalAmt * 100 with Convert.ToInt32, which rounds halves to even. 3 of
        /// 20 gives 15, 1 of 3 gives 33, and 1 of 40 gives 2. A negative result returns TotalAmt
        /// instead. A TotalAmt of 0 produces infinity or NaN, and Convert.ToInt32 throws
        /// OverflowException for those.
        /// </summary>
        public static int GetPercentage(int AmtGiven, int TotalAmt)
        {
            double Percentage = (((double)AmtGiven / TotalAmt));
            int ProgressCount = Convert.ToInt32(Percentage * 100);
            if (ProgressCount < 0)
            {
                return TotalAmt; // Overflow...
            }

            return ProgressCount;
        }

        /// <summary>
        /// True when a non-null entry in SelectedDS has exactly this name, with case respected.
        /// </summary>
        public static bool ImportDS(String IDSName, TransmitStruct tStruct)
        {
            Boolean bReturnValue    = false;
            for (int i = 0; i < tStruct.SelectedDS.Length; i++)
            {
                CDatasource sds     = tStruct.SelectedDS[i];
                if ((sds != null) &&
                    (IDSName == sds.Name))
                {
                    bReturnValue    = true;
                    break;
                }
            }
            return bReturnValue;
        }

        /// <summary>
        /// Returns the first non-null selected entry with exactly this name, or null.
        /// </summary>
        public static CDatasource GetImportDSByName(String IDSName, TransmitStruct tStruct)
        {
            for (int i = 0; i < tStruct.SelectedDS.Length; i++)
            {
                CDatasource sds     = tStruct.SelectedDS[i];
                if ((sds != null) &&
                    (IDSName == sds.Name))
                {
                    return sds;
                }
            }
            return null;
        }

        /// <summary>
        /// Asks only about sources marked inactive in the file. Yes makes the deserialized copy
        /// active, which is what gets created, and also the matching selection entry, which
        /// CheckForRemoteDS, FindAgentRunStatus and ImportRADRemove read. No leaves the source
        /// inactive, so sections that need an active source skip its data.
        /// </summary>
        private void CheckImportDSActivity(CDatasource ds)
        {
            if (!ds.WmDSV.active)
            {
                String strMsg = "DataSource: (" + ds.Name + ") * Is listed as inactive in the export data.\n\n" +
                                "Would you like to make the data source active?\n\n" +
                                "[If imported as inactive all of the data that is dependant on " + ds.Name + 
                                " will be skipped]";

                if (MessageBox.Show(strMsg, ds.Name + " : Active State", MessageBoxButtons.YesNo, 
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ds.WmDSV.active     = true;
                    // GetImportDSByName returns null when the name is not in SelectedDS.
                    // DoDataSourceImport calls this method before it checks ImportDS, so a data
                    // source that is not selected reaches this lookup and has no entry to flip.
                    CDatasource impDS   = GetImportDSByName(ds.Name, tStruct);
                    if (impDS != null)
                        impDS.WmDSV.active  = true;
                }
                else
                {
                    _lStruct.Description = "DataSource: (" + ds.Name + ") * has been imported as inactive. All " +
                                            "corresponding data related to the data source will be skipped.";
                    WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Debug);
                }
            }
        }

        /// <summary>
        /// Rebuilds SelectedDS without any entry of that name and without null entries. An unknown
        /// name yields a copy of the non-null entries.
        /// </summary>
        public void ImportDSRemove(String IDSName, TransmitStruct tStruct)
        {
            ArrayList a         = new ArrayList(tStruct.SelectedDS.Length);
            for (int i = 0; i < tStruct.SelectedDS.Length; i++)
            {
                CDatasource sds = tStruct.SelectedDS[i];
                if ((sds != null) &&
                    (IDSName != sds.Name))
                {
                    a.Add(tStruct.SelectedDS[i]);
                }
            }
            tStruct.SelectedDS = a.ToArray(typeof(CDatasource)) as CDatasource[];
        }

        /// <summary>
        /// Shows SubTitle above Description and moves the bar to ProcessedCount. callback must
        /// already have been set by the running worker.
        /// </summary>
        private void OnProgressStatus(CTransmitProgressEventArgs eArgs)
        {
            callback.SetText(eArgs.SubTitle + "\n" + eArgs.Description);
            callback.StepTo(eArgs.ProcessedCount);
        }

        /// <summary>
        /// Chooses the summary from the global diagnostic level: Cancelled first, then Debug, which
        /// reports diagnostics, warnings and errors, then Warning, which reports warnings and
        /// errors, and otherwise errors only. The counts come from CLogging and were reset at the
        /// start of the run. At Warning level with 0 warnings and 2 errors, both counts are listed.
        /// </summary>
        private void CompleteMessage(Constants.TransmitType TType)
        {
            String stComplete = "Process completed with no Errors.";
            if (CDiagnostics.Level == CDiagnostics.DiagnosticLevel.Cancelled)
            {
                stComplete = "operations and processing have been successfully cancelled.\n";
            }
            else if (CDiagnostics.Level == CDiagnostics.DiagnosticLevel.Debug)
            {
                if (CLogging.DiagnosticCount > 0 || CLogging.WarningCount > 0 || CLogging.ErrorCount > 0)
                {
                    stComplete  = String.Format("Process Completed:\n     Diagnostics: ({0}), " +
                    "    Warnings   : ({1}),      Errors     : ({2})", CLogging.DiagnosticCount,
                    CLogging.WarningCount, CLogging.ErrorCount);
                    stComplete += "\n\nPlease check the log file.";
                }
            }
            else if (CDiagnostics.Level == CDiagnostics.DiagnosticLevel.Warning)
            {
                if (CLogging.WarningCount > 0 || CLogging.ErrorCount > 0)
                {
                    stComplete  = String.Format("Process Completed:\n     Warnings   : ({0}),      Errors     : ({1})",
                                        CLogging.WarningCount, CLogging.ErrorCount);
                    stComplete += "\n\nPlease check the log file.";
                }
            }
            else
            {
                if (CLogging.ErrorCount > 0)
                {
                    stComplete  = String.Format("Process Completed:\n     Errors     : ({0})", CLogging.ErrorCount);
                    stComplete += "\n\nPlease check the log file.";
                }
            }

            MessageBox.Show(TType.ToString() + " " + stComplete, TType.ToString(), 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void DoXMLTransform(string xmlFileName)
        {
            string strNewXml = "Temp_" + xmlFileName;
        }
        
        /// <summary>
        /// Pads Method to 22 characters so that descriptions line up in the log. DoRolesImport, 13
        /// characters long, is followed by 9 spaces, and a longer name is not cut. Each entry goes
        /// both to the log file and to CDiagnostics, and the method always returns true.
        /// </summary>
        public bool WriteLog(LogStruct eStruct, CDiagnostics.DiagnosticLevel LogType)
        {
            char cFinalChar = Convert.ToChar(" ");
            int iTotalChar = 22;
            string Message = " Method: " + eStruct.Method.PadRight(iTotalChar, cFinalChar) + 
                        " - Description: " + eStruct.Description;

            CLogging.WriteLog(LogFile, Message, LogType);
            CDiagnostics.WriteLine(eStruct.Method, Message, LogType);
            return true;
        }

        /// <summary>
        /// Messages whose key marks them as system-defined, no report definitions, duplicate object
        /// or LDAP validation are not written with the exception text. Instead the current _lStruct
        /// is logged as a warning, showing whatever Method and Description the caller last set.
        /// Other exceptions are written with method, source, message, inner message and stack
        /// trace: at Error level, or at Debug when the message contains AXIS engine.
        /// </summary>
        public bool WriteLog(Exception objException)
        {
            String eSource      = string.Empty;
            String eMsg         = objException.Message;
            String eMethod      = objException.TargetSite == null ? "" : objException.TargetSite.Name.Trim();
            int position        = 0;

            String eInner       = "";
            if (objException.InnerException != null)
            {
                eInner          = "\nInnerException: " + objException.InnerException.Message;
            }

            eSource             = " Method: " + eMethod +
                                    " Source: " + objException.Source.Trim() +
                                    " Error: " + Constants.StripRMIFromMessage(objException.Message.Trim()) +
                                    eInner +
                                    " Stack Trace: " + objException.StackTrace.Trim();
            String eKey         = Constants.GetMessageErrorKey(objException.Message.Trim());

            if (Constants.MessageIsSystemDefined(eKey)
                || Constants.MessageNoReportDefinitions(eKey)
                || Constants.MessageIsDuplicateObject(eKey)
                || Constants.MessageLDAPValidations(eKey))
            {
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
            else
            {
                position = eMsg.IndexOf("AXIS engine");
                if (position == -1)
                {
                    CLogging.WriteLog(LogFile, eSource, CDiagnostics.DiagnosticLevel.Error);
                }
                else
                {
                    CLogging.WriteLog(LogFile, eSource, CDiagnostics.DiagnosticLevel.Debug);
                }
            }

            return true;
        }

        /// <summary>
        /// Classifies messages the same way WriteLog(Exception) does, but builds _lStruct from the
        /// event. This overwrites the Source, Method and Description that the running handler had
        /// set.
        /// </summary>
        private void securityData_TransmitError(object sender, CTransmitErrorEventArgs e)
        {
            string eMethod          = e.ErrorException.TargetSite == null ? "" : e.ErrorException.TargetSite.Name.Trim();

            String eInner           = "";
            if (e.ErrorException.InnerException != null)
            {
                eInner              = "\nInnerException: " + e.ErrorException.InnerException.Message;
            }

            _lStruct.Source         = e.ErrorException.Source.Trim() + " - " + eMethod;
            _lStruct.Method         = e.Module;
            _lStruct.Description    = "Error - " + Constants.StripRMIFromMessage(e.ErrorException.Message) + eInner;
            String eKey             = Constants.GetMessageErrorKey(e.ErrorException.Message);

            if (Constants.MessageIsSystemDefined(eKey)
                    || Constants.MessageNoReportDefinitions(eKey)
                    || Constants.MessageIsDuplicateObject(eKey)
                    || Constants.MessageLDAPValidations(eKey))
            {
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Warning);
            }
            else
            {
                WriteLog(_lStruct, CDiagnostics.DiagnosticLevel.Error);
            }
        }

        /// <summary>
        /// Values above 100 are shown as 99, while 100 itself passes through. A report of 150
        /// therefore shows as 99.
        /// </summary>
        private void SecurityData_ProgressStatus(object sender, CTransmitProgressEventArgs e)
        {
            if (e.ProcessedCount > 100)
            {
                e.ProcessedCount = 99;
            }

            OnProgressStatus(e);
        }
    }
}
