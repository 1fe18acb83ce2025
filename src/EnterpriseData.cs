/*
 * Caches the server's enterprise entities, enterprise fields, module version groups, module
 * entities and fields, enterprise-to-module mappings and entity instance tables. Each is loaded
 * lazily from the enterprise mapping web service, and user edits are written back to it. Getters
 * fill an empty collection or a null slot on first use, while RefreshCache re-reads module
 * versions, entities with their loaded fields, and mappings with mark-and-sweep passes that keep
 * edit-locked items. OnEnterpriseEntityChange and OnEnterpriseFieldChange send edits on cached
 * objects to the server and then re-key the dependent caches. Module field lists and mappings are
 * fetched through asynchronous Begin/End calls guarded by busy flags, and failed server calls are
 * logged and recorded in _lastEMSS_Error, a few also being rethrown.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using Microsoft.Win32;
using System.Diagnostics;

using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping;
using IxveMex.syvoVex.Editors_v4.WebServices.WmMetaData;

using IxveMex.syvoVex.Common;

using IxveMex.UtilityLibrary.WinControls;
using IxveMex.UtilityLibrary.Combos;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// This class defines the Enterprise Data that is being currently accessed
	/// by this .ATool instance. The class has routines to get enterprise entities 
	/// and fields, get module versions (and module entities/fields) and get and
	/// set mappings between the enterprise and module versions.
	/// </summary>
	public class EnterpriseData : CBaseServiceAPI
	{
		/// <summary>
		/// Kind of change passed to ModifyInstanceTable, which discards the entity's cached
		/// instance table whatever the value.
		/// </summary>
		public enum EDataChangeType
		{
			Add,
			Delete,
			Rename,
			Change
		}

		#region DataMembers
		/// <summary>
		/// Static, so shared by every EnterpriseData instance and replaced by each constructor
		/// whose metadata read reaches it; null until such a read succeeds.
		/// </summary>
		private static string[] _aggregationValues = null;
		private static string[] _dataTypeValues = null;
		/// <summary>
		/// The defaults of 900, 1800 and 3600 seconds (15, 30 and 60 minutes) stay in place when
		/// the constructor fails before the server's own frequency list is read.
		/// </summary>
		private static CFrequencyData[] _dataFrequencyValues = new CFrequencyData[]{CFrequencyData.FromSeconds(900), 
																				   CFrequencyData.FromSeconds(1800), 
																				   CFrequencyData.FromSeconds(3600)};


		/// <summary>
		/// Web service proxy used for every server call in this class, configured once in the
		/// constructor.
		/// </summary>
		private WmEnterpriseMappingSessionService _EMSS;

		/// <summary>
		/// Master tree of enterprise entities, built by GetEntityTree only when it has no nodes;
		/// methods that change the hierarchy clear its Nodes so the next GetEntityTree call
		/// rebuilds it.
		/// </summary>
		private TreeView _entityTree = new TreeView();

		/// <summary>
		/// Enterprise entities keyed by name. An empty collection means not loaded, so GetEntities
		/// queries the server only when Count is zero; changes are made under its SyncRoot.
		/// </summary>
		private CWMEnterpriseEntityCollection _entities = new CWMEnterpriseEntityCollection();
		/// <summary>
		/// Enterprise field collections keyed by entity name; a null slot means that entity's
		/// fields have not been read, and GetFields fills it on demand.
		/// </summary>
		private CWMEnterpriseFieldCollectionCollection _fields = new CWMEnterpriseFieldCollectionCollection();

		/// <summary>
		/// Module version groups keyed by MVGName, with one entry per pair of module version and
		/// group.
		/// </summary>
		private CModuleVersionCollection _moduleVersions = new CModuleVersionCollection();

		/// <summary>
		/// Instance tables keyed by entity name, with null slots for entities whose instance data
		/// GetInstances has not read yet.
		/// </summary>
		private CInstanceCollection _instances = new CInstanceCollection();

		/// <summary>
		/// Unlike the other metadata arrays this one is per instance; it stays null when the
		/// constructor's metadata read fails before it.
		/// </summary>
		private string[] _activityStateValues = null;

		private bool _isEnterpriseServer = false;
		private bool _isWebServer = false;
		private string _serverHelpPath = "";
		private string _serverProductName = "";
		private string _serverCompanyName = "";
		private string _serverReleaseVersion = "";

		private bool _isAutoDownloadGUIEnabled = false;

		/// <summary>
		/// True while a BegingetModuleVersionFields call is outstanding; set in CallModuleFields
		/// under the queue lock and cleared at the start of Callback_ModuleFields.
		/// </summary>
		private bool _ModuleFieldsCallback = false;
		/// <summary>
		/// Field requests made while one was outstanding (ModuleFieldsCallbackAsyncState), in order.
		/// </summary>
		private Queue _moduleFieldsPending = new Queue();

		#endregion

		#region Constructors

		/// <summary>
		/// Standard construct for the Enterprise Data class.
		/// </summary>
		public EnterpriseData(CEServer Server) : base(Server)
		{
			// Used as the resource key for the constructor's localized error message.
			_className = GetType().Name;

			// Setup the EnterpriseMapping Session Service
			_EMSS = new WmEnterpriseMappingSessionService();
			// The URL and credentials come from the server object handed to the base class.
			_EMSS.Url = _server.EntDataServiceURL;
			_EMSS.Credentials = _server.NetworkCredentials;
			// The proxy Timeout is in milliseconds, so 900000 allows each call up to 15 minutes;
			// PreAuthenticate sends the credentials with the first request instead of waiting for
			// a challenge.
			_EMSS.Timeout = 900000;
			_EMSS.PreAuthenticate = true;

			// Get some static data from the Enterprise Data Service
			// Setup the MetaData Session Service
			WmMetaDataSessionService WMDSS = new WmMetaDataSessionService();
			// A short-lived metadata proxy set up like _EMSS and disposed once the static metadata
			// has been read.
			WMDSS.Url = _server.MetaDataServiceURL;
			WMDSS.Credentials = _server.NetworkCredentials;
			WMDSS.Timeout = 900000;
			WMDSS.PreAuthenticate = true;

			// Clear the Error Recording
			_lastEMSS_Error = null;

			// All values are read in one try block, so a failure leaves every later value at its
			// previous or default value; the error is logged and kept in _lastEMSS_Error for
			// callers to check.
			try
			{
				_aggregationValues = WMDSS.getAggregationTypeMetaData();
				_dataTypeValues = WMDSS.getDataTypeMetaData();
				_activityStateValues = WMDSS.getActivityStateMetaData();

				_isEnterpriseServer = WMDSS.isEnterpriseServer();
				_isWebServer = WMDSS.isWebServer();

				_serverHelpPath = WMDSS.getAdminToolHelp();
				_serverProductName = WMDSS.getProductName();
				_serverCompanyName = WMDSS.getCompanyName();
				_serverReleaseVersion = WMDSS.getReleaseNumber();

				_isAutoDownloadGUIEnabled = WMDSS.isAutoDownloadGui();

				int[] tmpdfv = WMDSS.getDataFrequencyMetaData();
				// The server returns plain second counts and each becomes a CFrequencyData, so 900
				// becomes FromSeconds(900). The array is replaced wholesale, so an empty server
				// list leaves no frequencies at all.
				_dataFrequencyValues = new CFrequencyData[tmpdfv.Length];
				for(int i=0;i<tmpdfv.Length;i++)
				{
					_dataFrequencyValues[i] = CFrequencyData.FromSeconds(tmpdfv[i]);
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine(Messages.GetString(_className, "ConstructorMsg"), ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
			// Reached whether or not the reads succeeded, since the exception is caught above.
			WMDSS.Dispose();
			WMDSS = null;
		}

		/// <summary>
		/// Dispose of the Enterprise data...
		/// </summary>
		public override void Dispose()
		{
			base.Dispose ();
		}

		#endregion

		#region Cache Control

		/// <summary>
		/// Runs one full refresh per pass for as long as _autoRefresh stays set. Module versions go
		/// first so that UpdateEntities can strip removed entities from their mappings and
		/// UpdateMappings starts its reads against the updated list; CheckRefreshState from the
		/// base class is called at the end of each pass.
		/// </summary>
		protected override void RefreshCache()
		{
			while(_autoRefresh)
			{
				UpdateModuleVersions();
				UpdateEntities();
				UpdateMappings();
				CheckRefreshState();
			}
		}


		/// <summary>
		/// Clears the prefetched enterprise entities the next time they are 
		/// retrieved, they are prefetched from the DAS.  Also clears any
		/// other associated data.
		/// </summary>
		public override void ClearCache()
		{
			// Empties every cache, each under its own lock, and the entity tree, then raises
			// OnDataCacheReset; the next getter call on any of them reads from the server again.
			// The AppStarting cursor is shown meanwhile.
			Cursor.Current = Cursors.AppStarting;
			if(_entities != null)
			{
				lock(_entities.SyncRoot)
				{
					_entities.Clear();
				}
			}
			if(_fields != null)
			{
				lock(_fields.SyncRoot)
				{
					_fields.Clear();
				}
			}

			if(_moduleVersions != null)
			{
				lock(_moduleVersions.SyncRoot)
				{
					_moduleVersions.Clear();
				}
			}


			if(_instances != null)
			{
				lock(_instances.SyncRoot)
				{
					_instances.Clear();
				}
			}

			if(_entityTree != null)
			{
				_entityTree.Nodes.Clear();
			}

			OnDataCacheReset();
			Cursor.Current = Cursors.Default;
		}
		
		/// <summary>
		/// Clears the prefetched enterprise fields the next time they are 
		/// retrieved, they are prefetched from the DAS.  Also clears any
		/// other associated data.
		/// </summary>
		public void ClearFieldsCache()
		{
			// Drops the field collections of every entity, not only one; GetFields then re-reads
			// each entity's fields when asked.
			Cursor.Current = Cursors.AppStarting;
			if(_fields != null)
			{
				lock(_fields.SyncRoot)
				{
					_fields.Clear();
				}
			}

			OnDataCacheReset();
			Cursor.Current = Cursors.Default;
		}
		
		/// <summary>
		/// Clears the instance cache.  Note that we could be clearing 
		/// instances for some fields we didn't change, but this is OK,
		/// we'll just get the instances again if they are required.
		/// </summary>
		public void ClearInstanceCache()
		{
			// Unlike ClearCache this empties _instances without taking its SyncRoot.
			Cursor.Current = Cursors.AppStarting;
			if(_instances != null)
			{
				_instances.Clear();
			}

			OnDataCacheReset();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Sets the cache for the fields of an entity to null so that
		/// they will be getten from the DAS in the event that they are
		/// ever required again.
		/// </summary>
		/// <param name="mv"></param>
		/// <param name="mve"></param>
		public void ClearMVEntityFieldCache(CModuleVersion mv, CWMMVEntity mve)
		{
			// Drops the dimension and non-dimension list views and the field list cached for one
			// module entity, so GetModuleFieldListView and GetModuleFields build them again. Each
			// step has its own empty catch, so a missing collection or key does not stop the later
			// steps.
			ListViewExCollection dlvs = mv.DimensionFieldLVs;
			ListViewExCollection nlvs = mv.NonDimensionFieldLVs;
			if(dlvs != null)
			{
				try
				{
					dlvs[mve.Name] = null;
				}
				catch{}
				try
				{
					dlvs.Remove(mve.Name);
				}
				catch{}
			}
			if(nlvs != null)
			{
				try
				{
					nlvs[mve.Name] = null;
				}
				catch{}
				try
				{
					nlvs.Remove(mve.Name);
				}
				catch{}
			}
			try
			{
				// Only the slot is nulled here and the key kept, so GetModuleFields finds a null
				// list and re-reads the fields from the server.
				mv.Fields[mve.Name] = null;
			}
			catch{}
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the aggregation values available
		/// </summary>
		public static string[] AggregationValues
		{
			// Static and shared by all instances; set by the most recent constructor whose
			// metadata read got this far, otherwise null. DataTypeValues below behaves the same
			// way.
			get{ return _aggregationValues; }
		}

		/// <summary>
		/// Gets the data type values available
		/// </summary>
		public static string[] DataTypeValues
		{
			get{ return _dataTypeValues; }
		}
		
		/// <summary>
		/// Gets the active state values available
		/// </summary>
		public string[] ActivityStateValues
		{
			get{ return _activityStateValues; }
		}

		/// <summary>
		/// Gets the data frequency values available
		/// </summary>
		public static CFrequencyData[] DataFrequencyValues
		{
			get{ return _dataFrequencyValues; }
		}

		/// <summary>
		/// These server flags and strings are read once in the constructor and keep their defaults,
		/// false or empty, if that read failed.
		/// </summary>
		public bool IsEnterpriseServer
		{
			get{ return _isEnterpriseServer; }			
		}

		public bool IsWebServer
		{
			get{ return _isWebServer; }			
		}

		public string ServerHelpPath
		{
			get{ return _serverHelpPath; }
		}

		public string ServerProductName
		{
			get{ return _serverProductName; }
		}
		
		public string ServerCompanyName
		{
			get{ return _serverCompanyName; }
		}
		
		public string ServerReleaseVersion
		{
			get{ return _serverReleaseVersion; }
		}
		
		public bool IsAutoDownloadGUIEnabled
		{
			get{ return _isAutoDownloadGUIEnabled; }
		}

		#endregion

		#region Enterprise Meta Data

		/// <summary>
		/// Gets the entity tree for the enterprise entities.  This exists
		/// as a library from whos members nodes for display are copied.
		/// </summary>
		/// <returns>TreeView for the CWMEnterpriseEntityCollection</returns>
		public TreeView GetEntityTree()
		{
			// Built only when the tree has no nodes, so callers that need a rebuild clear Nodes
			// first. BeginUpdate and EndUpdate hold off redrawing while AddNode inserts each
			// entity together with any ancestors still missing.
			if(_entityTree.Nodes.Count == 0)
			{
				//Initial Screen rendering is slow, hold it down
				_entityTree.BeginUpdate();
				CWMEnterpriseEntityCollection wmec = GetEntities();
				foreach(CWMEnterpriseEntity cwme in wmec.Values )
				{
					AddNode(cwme, _entityTree.Nodes);
				}
				_entityTree.EndUpdate();
			}
			return _entityTree;
		}
		/// <summary>
		/// Removes all cached enterprise entities and gets them from their respective DAS
		/// </summary>
		/// <returns>CWMEnterpriseEntityCollection of the enterprise entities</returns>
		public CWMEnterpriseEntityCollection RefreshEntities()
		{
			// Emptying the collection makes the Count check in GetEntities fail, which forces a
			// fresh server read; the entity tree and field cache are not touched.
			lock(_entities.SyncRoot)
			{
				_entities.Clear();
			}
			return GetEntities();
		}
		/// <summary>
		/// Gets the enterprise entities as a CWMEnterpriseEntityCollection if any
		/// are cached in memory, otherwise gets them from their respective DAS
		/// </summary>
		/// <returns></returns>
		public CWMEnterpriseEntityCollection GetEntities()
		{
			lock(_entities.SyncRoot)
			{
				// The server is asked only while the collection is empty; once anything was added,
				// even by a read that failed partway, later calls return the cache until it is
				// cleared.
				if(_entities.Count == 0)
				{
					try
					{
						_lastEMSS_Error = null;
						WmEnterpriseEntity[] WMEEA = _EMSS.getEnterpriseEntities();
						// Two passes: all entities are added first, then parents are linked,
						// because a parent may come after its child in the server's array. For [B
						// with parent A, A] the first pass adds B and A, and the second sets
						// B.Parent to A.
						for(int i=0;i<WMEEA.Length;i++)
						{
							CWMEnterpriseEntity cwme = new CWMEnterpriseEntity(WMEEA[i]);
							_entities.Add(cwme.Name, cwme);
						}
						foreach(WmEnterpriseEntity wmee in WMEEA)
						{
							CWMEnterpriseEntity cwme = _entities[wmee.entityName];
							if(wmee.parentEntityName != null && wmee.parentEntityName.Length > 0)
							{
								cwme.Parent = _entities[wmee.parentEntityName];
							}
							// The handler is attached after the parent is set, so edits made later
							// on a cached entity are sent to the server by
							// OnEnterpriseEntityChange.
							cwme.EntityChange += new CWMEntity.EntityChangeHandler(OnEnterpriseEntityChange);
						}
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("GetEntities", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
					}
				}

				// After a failure the returned collection is empty or partly filled, and
				// _lastEMSS_Error holds the cause.
				return _entities;
			}
		}

		/// <summary>
		/// Mark-and-sweep refresh: every cached entity is marked Purge, each one the server still
		/// returns is updated and unmarked, new ones are added, and those still marked are removed
		/// together with their fields, instances, handler and mapping entries. Entities under
		/// EditLock keep their local data but still count as present. Afterwards the loaded field
		/// collections are refreshed per entity outside the entity lock.
		/// </summary>
		private void UpdateEntities()
		{
			bool removeTreeView = false;
			try
			{
				_lastEMSS_Error = null;
				// The server call is made before the lock is taken, so the lock is held only while
				// the cache is changed.
				WmEnterpriseEntity[] WMEEA = _EMSS.getEnterpriseEntities();
				lock(_entities.SyncRoot)
				{
					foreach(CWMEnterpriseEntity cwme in _entities.Values)
					{
						cwme.Purge = true;
					}
					for (int i=0; i<WMEEA.Length; i++)
					{
						String s = WMEEA[i].entityName;
						if (_entities.ContainsKey(s))
						{
							CWMEnterpriseEntity ent = _entities[s];
							if (!ent.EditLock)
							{
								// EditLock keeps an entity that is being edited from being
								// overwritten by server data, while clearing Purge still keeps it
								// in the cache.
								ent.WmEE = WMEEA[i];
							}
							ent.Purge = false;
						}
						else
						{
							// A new entity changes the hierarchy, so parents are relinked and the
							// tree is cleared further down.
							removeTreeView = true;
							CWMEnterpriseEntity newEnt = new CWMEnterpriseEntity(WMEEA[i]);
							newEnt.Purge = false;
							_entities.Add(newEnt.Name, newEnt);
						}
					}
					ArrayList entsToRemove = new ArrayList();
					foreach(CWMEnterpriseEntity cwme in _entities.Values)
					{
						if(cwme.Purge)
						{
							entsToRemove.Add(cwme);
							removeTreeView = true;
						}
					}
					foreach(CWMEnterpriseEntity cwme in entsToRemove)
					{
						_entities.Remove(cwme.Name);
						try
						{
							_fields.Remove(cwme.Name);
						}
						catch{}
						try
						{
							_instances.Remove(cwme.Name);
						}
						catch{}

						// Removing a new delegate works because delegates to the same method on
						// the same target compare equal.
						cwme.EntityChange -= new CWMEntity.EntityChangeHandler(OnEnterpriseEntityChange);

						//Now remove this entry from any mappings
						foreach(CModuleVersion mv in _moduleVersions.Values)
						{
							try
							{
								// Each removal has its own empty catch, so a module version whose
								// mapping collection is not loaded or lacks the name does not stop
								// the loop.
								mv.EntityMapping.Remove(cwme.Name);
							}
							catch{}
							try
							{
								mv.FieldMapping.Remove(cwme.Name);
							}
							catch{}
						}
					}

					//Do this only if entities were added or removed...
					if(removeTreeView)
					{
						// Each entity is detached while its Parent is set, so any change event
						// that assignment raises does not reach OnEnterpriseEntityChange, and is
						// then reattached once; entities added in this pass had no handler and get
						// it here.
						foreach(WmEnterpriseEntity wmee in WMEEA)
						{
							CWMEnterpriseEntity cwme = _entities[wmee.entityName];
							cwme.EntityChange -= new CWMEntity.EntityChangeHandler(OnEnterpriseEntityChange);
							if(wmee.parentEntityName != null && wmee.parentEntityName.Length > 0)
							{
								cwme.Parent = _entities[wmee.parentEntityName];
							}
							cwme.EntityChange += new CWMEntity.EntityChangeHandler(OnEnterpriseEntityChange);
						}
						if(_entityTree != null)
						{
							// Clearing the nodes makes the next GetEntityTree call rebuild from
							// the updated collection.
							_entityTree.Nodes.Clear();
						}
					}
				}
				// Runs for every entity the server returned; UpdateFields skips those whose fields
				// were never loaded.
				for(int i=0;i<WMEEA.Length;i++)
				{
					UpdateFields(WMEEA[i]);
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("UpdateModuleVersions", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}
		
		/// <summary>
		/// Gets the enterprise fields of a given entity as a CWMEnterpriseFieldCollection if any
		/// are cached in memory, otherwise gets them from their respective DAS
		/// </summary>
		/// <param name="Entity"></param>
		/// <returns>CWMEnterpriseFieldCollection</returns>
		public CWMEnterpriseFieldCollection GetFields(String Entity)
		{
			// A missing key first gets a null slot, and a null slot is then filled from the
			// server. Even after a failure an empty collection is stored, so that entity is not
			// asked again until the fields cache is cleared.
			if(!_fields.ContainsKey(Entity))
			{
				_fields.Add(Entity, null);
			}

			CWMEnterpriseFieldCollection ret = _fields[Entity];
			if(ret == null)
			{
				ret = new CWMEnterpriseFieldCollection();
				try
				{
					_lastEMSS_Error = null;
					// GetEntityByName runs a full UpdateEntities, so loading one entity's fields
					// also refreshes all entities and their loaded fields from the server.
					CWMEnterpriseEntity cwmee = GetEntityByName(Entity);
					WmEnterpriseField[] WMEFA = _EMSS.getEnterpriseFields(cwmee.WmEE);
					foreach(WmEnterpriseField wmef in WMEFA)
					{
						CWMEnterpriseField cwmef = new CWMEnterpriseField(wmef);
						ret.Add(cwmef.Name, cwmef);
						// Each loaded field is hooked to OnEnterpriseFieldChange so its later
						// edits are sent to the server.
						cwmef.FieldChange += new CWMField.FieldChangeHandler(OnEnterpriseFieldChange);
					}
				}
				catch(Exception ex)
				{
					CDiagnostics.WriteLine("GetFields", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
				}

				_fields[Entity] = ret;
			}
			return ret;
		}

		/// <summary>
		/// Same mark-and-sweep as UpdateEntities, applied to one entity's field collection.
		/// Collections not yet loaded are skipped, since GetFields will read them fresh; a field
		/// gone from the server is also removed from that entity's field mappings in every module
		/// version whose field mappings are loaded.
		/// </summary>
		private void UpdateFields(WmEnterpriseEntity WMEE)
		{
			CWMEnterpriseFieldCollection cwmfc;
			try
			{
				// Any exception from the lookup is treated like a null slot, meaning nothing is
				// cached for this entity.
				cwmfc = _fields[WMEE.entityName];
			}
			catch
			{
				//Object is not cached here yet
				cwmfc = null;
			}

			if(cwmfc == null)
			{
				return;
			}

			try
			{
				_lastEMSS_Error = null;
				WmEnterpriseField[] WMEFA = _EMSS.getEnterpriseFields(WMEE);
				lock(cwmfc.SyncRoot)
				{
					foreach(CWMEnterpriseField cwmef in cwmfc.Values)
					{
						cwmef.Purge = true;
					}
					for (int i=0; i<WMEFA.Length; i++)
					{
						String s = WMEFA[i].fieldName;
						if (cwmfc.ContainsKey(s))
						{
							CWMEnterpriseField fld = cwmfc[s];
							if (!fld.EditLock)
							{
								// As with entities, EditLock keeps local edits from being
								// replaced, but the field is still kept.
								fld.WMEF = WMEFA[i];
							}
							fld.Purge = false;
						}
						else
						{
							CWMEnterpriseField newFld = new CWMEnterpriseField(WMEFA[i]);
							newFld.Purge = false;
							cwmfc.Add(s, newFld);
							newFld.FieldChange += new CWMField.FieldChangeHandler(OnEnterpriseFieldChange);
						}
					}
					ArrayList fldsToRemove = new ArrayList();
					foreach(CWMEnterpriseField cwmef in cwmfc.Values)
					{
						if(cwmef.Purge)
						{
							fldsToRemove.Add(cwmef);
						}
					}
					foreach(CWMEnterpriseField cwmef in fldsToRemove)
					{
						cwmfc.Remove(cwmef.Name);
						cwmef.FieldChange -= new CWMField.FieldChangeHandler(OnEnterpriseFieldChange);
						//Now remove this entry from any mappings
						foreach(CModuleVersion mv in _moduleVersions.Values)
						{
							// Count greater than zero is the test for loaded mappings; efm can be
							// null when the entity holds a placeholder slot.
							if(mv.FieldMapping != null && mv.FieldMapping.Count > 0)
							{
								CWmFieldMappingCollection efm = mv.FieldMapping[WMEE.entityName];
								if(efm != null)
								{
									efm.Remove(cwmef.Name);
								}
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("UpdateFields", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Gets an enterprise field by its name within a given entity
		/// </summary>
		/// <param name="EntityName"></param>
		/// <param name="FieldName"></param>
		/// <returns></returns>
		public CWMEnterpriseField GetFieldByName(String EntityName, String FieldName)
		{
			// Loads through GetFields if needed, so an uncached entity costs a server read plus
			// the entity refresh inside GetEntityByName.
			CWMEnterpriseFieldCollection cwmfc = GetFields(EntityName);
			return cwmfc[FieldName];
		}
		/// <summary>
		/// Gets an enterprise entity by its name
		/// </summary>
		/// <param name="EntityName"></param>
		/// <returns></returns>
		public CWMEnterpriseEntity GetEntityByName(String EntityName)
		{
			// Each call refreshes all entities from the server through UpdateEntities before the
			// lookup, so each call inside a loop repeats that round trip.
			CWMEnterpriseEntity ret = null;
			UpdateEntities();
			if(_entities == null)
			{
				//refresh cache..
				GetEntities();
			}
			if(_entities != null)
			{
				ret = _entities[EntityName];
			}
			return ret;
		}

		/// <summary>
		/// Creates an array of fields in the Enterprise Database
		/// </summary>
		/// <param name="Fields">CEnterpriseField[]</param>
		/// <returns></returns>
		public bool Field_AddAll(CWMEnterpriseField[] Fields)
		{
			// Checks every field against the cache before any server call, so one name already
			// present throws and nothing is created. All fields go to the server in one
			// createEnterpriseFields call, whose failure is logged and rethrown. On success each
			// field is cached, hooked to the change handler and given a null placeholder in every
			// loaded, non-empty field mapping of its entity, and any key field among them flags a
			// data refresh.
			bool ret = true;
			if(Fields == null)
			{
				return false;
			}
			ArrayList afl = new ArrayList();
			foreach(CWMEnterpriseField f in Fields)
			{
				CWMEnterpriseFieldCollection fc = GetFields(f.ParentEntity);
				if(fc.Contains(f.Name))
				{
					throw new Exception(Messages.GetString(_className,"FieldExists"));
				}
				afl.Add(f.WMEF);
			}
			// ToArray with a Type builds an array of that element type, so the as-cast yields a
			// WmEnterpriseField array.
			WmEnterpriseField[] ef = afl.ToArray(typeof(WmEnterpriseField)) as WmEnterpriseField[];
			try
			{
				_lastEMSS_Error = null;
				_EMSS.createEnterpriseFields(ef);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("Field_AddAll", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				ret = false;
				_lastEMSS_Error = ex;
				throw ex;
			}
			if (ret == false) return false;

			bool doRefresh = false;
			//If we make it here its good
			foreach(CWMEnterpriseField f in Fields)
			{
				CWMEnterpriseFieldCollection fc = GetFields(f.ParentEntity);
				// Skips fields already cached: the GetEntityByName call below refreshes the
				// entity's fields from the server, which can add later fields of the same entity
				// before the loop reaches them.
				if(!fc.Contains(f.Name))
				{
					fc.Add(f.Name, f);
					f.FieldChange += new CWMField.FieldChangeHandler(OnEnterpriseFieldChange);
					CWMEnterpriseEntity ent = GetEntityByName(f.ParentEntity);
					foreach(CModuleVersion mv in _moduleVersions.Values)
					{
						if(mv.FieldMapping != null && mv.FieldMapping.Count > 0)
						{
							CWmFieldMappingCollection cefm = mv.FieldMapping[f.ParentEntity];
							if(cefm != null && cefm.Count > 0)
							{
								// A null mapping marks the new field as not mapped yet; mapping
								// collections that are null or empty are left for a later full
								// read.
								cefm.Add(f.Name, null);
							}
						}
					}
				}
				// Adding a key field flags a data refresh through the base class.
				if(f.IsKeyField)
				{
					doRefresh = true;
				}
			}
			if(doRefresh)
			{
				SetRefresh(Refresh.DATA);
			}
			return true;
		}
		
		/// <summary>
		/// Creates an enterprise field in the Enterprise Database
		/// </summary>
		/// <param name="Field">CEnterpriseField</param>
		/// <returns></returns>
		public CWMEnterpriseField Field_Add(CWMEnterpriseField Field)
		{
			// Single-field form of Field_AddAll: throws if the name is already cached, rethrows a
			// server failure, and on success caches the field, attaches the handler and adds null
			// mapping placeholders.
			CWMEnterpriseField ret = null;
			bool noErrors = true;
			if(Field == null)
			{
				return ret;	
			}
			CWMEnterpriseFieldCollection cwmfc = GetFields(Field.ParentEntity);
			if(cwmfc.Contains(Field.Name))
			{
				throw new Exception(Messages.GetString(_className,"FieldExists"));
			}
			try
			{
				_lastEMSS_Error = null;
				_EMSS.createEnterpriseFields(new WmEnterpriseField[]{Field.WMEF});
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("Field_Add", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				ret = null;
				noErrors = false;
				_lastEMSS_Error = ex;
				throw ex;
			}

			if(noErrors == false)
			{
				return ret;
			}

			//If we make it here its good
			cwmfc.Add(Field.Name, Field);
			Field.FieldChange += new CWMField.FieldChangeHandler(OnEnterpriseFieldChange);
			CWMEnterpriseEntity ent = GetEntityByName(Field.ParentEntity);
			// The returned object is read back from the cache after the Add.
			ret = cwmfc[Field.Name];
			foreach(CModuleVersion mv in _moduleVersions.Values)
			{
				if(mv.FieldMapping != null && mv.FieldMapping.Count > 0)
				{
					CWmFieldMappingCollection cefm = mv.FieldMapping[Field.ParentEntity];
					if(cefm != null && cefm.Count > 0)
					{
						cefm.Add(Field.Name, null);
					}
				}
			}
			// As in Field_AddAll, only a key field flags a data refresh.
			if(ret.IsKeyField)
			{
				SetRefresh(Refresh.DATA);
			}
			return ret;
		}
		
		/// <summary>
		/// Deletes an enterprise field in the Enterprise Database
		/// </summary>
		/// <param name="EntityName">parent enterprise entity name</param>
		/// <param name="FieldName">name of the enterprise field</param>
		/// <returns></returns>
		public bool Field_Delete(String EntityName, String FieldName)
		{
			// Returns false if the named field is not cached or the server call fails. Parent key
			// fields are not sent to the server but are still removed locally. On success every
			// cached instance table is dropped, since their columns follow the fields, then the
			// field leaves its collection, the whole fields cache is cleared, and the field is
			// dropped from each loaded mapping of its entity.
			bool ret = true;
			CWMEnterpriseFieldCollection cwmfc = GetFields(EntityName);
			if(cwmfc == null)
			{
				return false;
			}
			CWMEnterpriseField Field = cwmfc[FieldName];
			if(Field == null)
			{
				return false;
			}
			if(!Field.IsParentKey)
			{
				try
				{
					_lastEMSS_Error = null;
					_EMSS.removeEnterpriseFields(new WmEnterpriseField[]{Field.WMEF});
				}
				catch(Exception ex)
				{
					CDiagnostics.WriteLine("Field_Delete", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					ret = false;
					_lastEMSS_Error = ex;
				}
			}

			if(ret == false)
			{
				return ret;
			}
			else
			{
				//If we make it here its good
				if(Field != null)
				{
					Field.FieldChange -= new CWMField.FieldChangeHandler(OnEnterpriseFieldChange);
					if(_instances != null)
					{
						_instances.Clear();
					}

					cwmfc.Remove(FieldName);
					// Also raises OnDataCacheReset, after the field has been unhooked above.
					ClearFieldsCache();
				}
				foreach(CModuleVersion mv in _moduleVersions.Values)
				{
					if(mv.FieldMapping != null && mv.FieldMapping.Count > 0)
					{
						CWmFieldMappingCollection cefm = mv.FieldMapping[EntityName];
						if(cefm != null)
						{
							cefm.Remove(FieldName);
						}
					}
				}
				// A deletion of any field flags a data refresh, not only a key field.
				SetRefresh(Refresh.DATA);
			}
			return ret;
		}

		/// <summary>
		/// Creates an enterprise entity in the Enterprise Database
		/// </summary>
		/// <param name="Entity">CWMEnterpriseEntity</param>
		/// <returns>CEnterpriseEntity</returns>
		public CWMEnterpriseEntity Entity_Add(CWMEnterpriseEntity Entity)
		{
			// Throws if the name is cached and rethrows server failures. On success the entity is
			// cached, hooked to OnEnterpriseEntityChange, given null slots in the instance and
			// field caches so both are read on demand, placed in a rebuilt tree, and given null
			// placeholders in every loaded mapping collection; GetModuleFieldMapping and the
			// mapping callbacks treat those nulls as not loaded.
			CWMEnterpriseEntity ret = null;
			bool noErrors = true;
			if(Entity == null)
			{
				return ret;
			}
			if(_entities.Contains(Entity.Name))
			{
				throw new Exception(Messages.GetString(_className,"EntityExists"));
			}
			try
			{
				_lastEMSS_Error = null;
				_EMSS.createEnterpriseEntity(Entity.WmEE);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("Entity_Add", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				ret = null;
				noErrors = false;
				_lastEMSS_Error = ex;
				throw ex;
			}

			if(noErrors == false)
			{
				return ret;
			}

			//If we make it here its good
			lock(_entities.SyncRoot)
			{
				// The indexer, since a refresh pass may have read the new entity in meanwhile.
				_entities[Entity.Name] = Entity;
			}
			Entity.EntityChange += new CWMEntity.EntityChangeHandler(OnEnterpriseEntityChange);
			// The returned object is read back from the cache after the store.
			ret = _entities[Entity.Name];
			//Clear the caches for instances and fields
			if(!_instances.ContainsKey(Entity.Name))
			{
				_instances.Add(Entity.Name, null);
			}
			else
			{
				_instances[Entity.Name] = null;
			}
			if(!_fields.ContainsKey(Entity.Name))
			{
				_fields.Add(Entity.Name, null);
			}
			else
			{
				_fields[Entity.Name] = null;
			}
			// Cleared and rebuilt at once so the new entity shows up in the shared tree.
			_entityTree.Nodes.Clear();
			GetEntityTree();

			foreach(CModuleVersion mv in _moduleVersions.Values)
			{
				if(mv.EntityMapping != null && mv.EntityMapping.Count > 0)
				{
					// Only collections already loaded with entries get placeholders; a null or
					// empty collection is filled completely on its next read.
					mv.EntityMapping.Add(Entity.Name, null);
				}
				if(mv.FieldMapping != null && mv.FieldMapping.Count > 0)
				{
					mv.FieldMapping.Add(Entity.Name, null);
				}
			}

			SetRefresh(Refresh.DATA);
			return ret;
		}
		
		/// <summary>
		/// Deletes an enterprise entity in the Enterprise Database
		/// </summary>
		/// <param name="EntityName">name of the enterprise entity</param>
		/// <returns></returns>
		public bool Entity_Delete(String EntityName)
		{
			// Sends the removal first and returns false with nothing changed locally if it fails.
			// Otherwise the entity leaves the cache and tree, its field and instance caches are
			// dropped, its mappings are removed from every loaded module version, and a data
			// refresh is flagged.
			bool ret = true;
			CWMEnterpriseEntity Entity = _entities[EntityName];
			try
			{
				_lastEMSS_Error = null;
				_EMSS.removeEnterpriseEntity(Entity.WmEE);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("Entity_Delete", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				ret = false;
				_lastEMSS_Error = ex;
			}

			if(ret == false)
			{
				return ret;
			}
			else
			{
				//If we make it here its good
				if(Entity != null)
				{
					lock(_entities.SyncRoot)
					{
						_entities.Remove(EntityName);
					}
					Entity.EntityChange -= new CWMEntity.EntityChangeHandler(OnEnterpriseEntityChange);
				}
				_entityTree.Nodes.Clear();
				GetEntityTree();

				//Clear the caches for instances and fields
				BlockMode = true;
				// BlockMode is set around this removal, and OnEnterpriseFieldChange returns early
				// while it is set, so field change events raised during the removal are not sent
				// to the server.
				if(_fields.Contains(EntityName))
				{
					_fields.Remove(EntityName);
				}
				BlockMode = false;
				if(_instances.Contains(EntityName))
				{
					_instances.Remove(EntityName);
				}

				foreach(CModuleVersion mv in _moduleVersions.Values)
				{
					if(mv.EntityMapping != null && mv.EntityMapping.Count > 0)
					{
						mv.EntityMapping.Remove(EntityName);
					}
					if(mv.FieldMapping != null && mv.FieldMapping.Count > 0)
					{
						mv.FieldMapping.Remove(EntityName);
					}
				}

				SetRefresh(Refresh.DATA);
			}
			return ret;
		}
		
		/// <summary>
		/// Pushes an entity edit to the server according to its change type. On a server failure
		/// the handler sets e.NewValue back to e.OldValue and puts the exception in e.LastError so
		/// the raiser can undo the edit; a failed ParentChange also throws. Failed changes return
		/// or throw before SetRefresh at the end.
		/// </summary>
		private void OnEnterpriseEntityChange(object sender, CEntityChangeEventArgs e)
		{
			CDiagnostics.WriteLine("eEntity Changed", string.Format("{0} Type: {1}", e.Entity.Name, e.ChangeType.ToString()), CDiagnostics.DiagnosticLevel.Verbose);
			if(e.ChangeType == CEntityChangeEventArgs.EntityChangeType.Rename)
			{//Rename the entity in the Enterprise db
				// Only enterprise entities are renamed; for any other entity this branch does
				// nothing but the final refresh.
				if(e.Entity.IsEnterpriseEntity())
				{
					CWMEnterpriseEntity cwmee = e.Entity as CWMEnterpriseEntity;
					try
					{
						_lastEMSS_Error = null;
						// The server rename comes first; the caches below are re-keyed only after
						// it succeeds.
						_EMSS.renameEnterpriseEntity(cwmee.WmEE, e.NewValue);
					}
					catch(Exception ex)
					{
						String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
						CDiagnostics.WriteLine("OnEnterpriseEntityChange", String.Format("Rename - {0} --> {1}\n{2}", e.OldValue, e.NewValue, errmsg), CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
						e.NewValue = e.OldValue;
						e.LastError = ex;
						return;
					}
					//If we make it here its good
					lock(_entities.SyncRoot)
					{
						// Re-keys the same object under its new name, so references held by trees
						// and mappings still point at it.
						_entities.Remove(e.OldValue);
						_entities.Add(e.NewValue, cwmee);
					}
					TreeNode tn = TreeCombo.FindNodeByTag(_entityTree.Nodes, e.Entity);
					if(tn != null)
					{
						tn.Text = e.NewValue;
					}
					// The field slot moves to the new key even when it is null; loaded fields get
					// the new entity name in their server objects so later field calls name the
					// right entity.
					CWMEnterpriseFieldCollection flds = _fields[e.OldValue];
					_fields.Remove(e.OldValue);
					_fields.Add(e.NewValue, flds);
					// Fields not loaded yet (a null slot) are read under the new name when needed.
					if(flds != null)
					{
						foreach(CWMEnterpriseField cwmef in flds.Values)
						{
							cwmef.WMEF.entityName = e.NewValue;
						}
					}
					// A loaded instance table is renamed to match; a null slot moves to the new
					// key unchanged.
					CInstance ci = _instances[e.OldValue];
					if(ci != null)
					{
						ci.GetTable.TableName = e.NewValue; 
					}
					_instances.Remove(e.OldValue);
					_instances.Add(e.NewValue, ci);
					// and update the mapping and mapping columns
					foreach(CModuleVersion mv in _moduleVersions.Values)
					{
						// Both mapping collections of every module version are re-keyed if loaded,
						// keeping whatever value, null included, sat under the old name.
						if(mv.EntityMapping != null)
						{
							CWmEntityMappingCollection ecm = mv.EntityMapping;
							CWmEntityMapping cem = ecm[e.OldValue];
							ecm.Remove(e.OldValue);
							ecm.Add(e.NewValue, cem);
						}
						if(mv.FieldMapping != null)
						{
							CWmFieldMappingCollectionCollection efm = mv.FieldMapping;
							CWmFieldMappingCollection fm = efm[e.OldValue];
							efm.Remove(e.OldValue);
							efm.Add(e.NewValue, fm);
						}
					}
				}
			}
			else if(e.ChangeType == CEntityChangeEventArgs.EntityChangeType.ParentChange)
			{
				//Change the parent of the entity in the Enterprise db
				try
				{
					// Sends the entity's current data with updateEnterpriseEntity; on success the
					// tree is rebuilt to show the new hierarchy.
					CWMEnterpriseEntity cwmee = e.Entity as CWMEnterpriseEntity;
					_lastEMSS_Error = null;
					_EMSS.updateEnterpriseEntity(cwmee.WmEE);
				}
				catch(Exception ex)
				{
					String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
					CDiagnostics.WriteLine("OnEnterpriseEntityChange", String.Format("Parent Change - {0} --> {1}\n{2}", e.OldValue, e.NewValue, errmsg), CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					e.NewValue = e.OldValue;
					e.LastError = ex;
					// Unlike the other branches a failure here also reaches the raiser as a new
					// exception carrying only the message.
					throw new Exception(ex.Message);
				}
				//If we make it here its good
				_entityTree.Nodes.Clear();
				GetEntityTree();
			}
			else if(e.ChangeType == CEntityChangeEventArgs.EntityChangeType.DefinedStateChange)
			{//Change of Defined state of the entity in the Enterprise db
				try
				{
					CWMEnterpriseEntity cwmee = e.Entity as CWMEnterpriseEntity;
					_lastEMSS_Error = null;
					// The entity's current IsDefined value picks the define or undefine call; the
					// tree is rebuilt afterwards.
					if(cwmee.IsDefined)
					{
						_EMSS.defineEnterpriseEntity(cwmee.WmEE);
					}
					else
					{
						_EMSS.undefineEnterpriseEntity(cwmee.WmEE);
					}
				}
				catch(Exception ex)
				{
					String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
					CDiagnostics.WriteLine("OnEnterpriseEntityChange", String.Format("SetDefined - {0} --> {1}\n{2}", e.OldValue, e.NewValue, errmsg), CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					e.NewValue = e.OldValue;
					e.LastError = ex;
					return;
				}
				//If we make it here its good
				_entityTree.Nodes.Clear();
				GetEntityTree();
			}
			else if(e.ChangeType == CEntityChangeEventArgs.EntityChangeType.EnabledEntityChange)
			{//Change of Enabled state of the entity in the Enterprise db
				try
				{
					CWMEnterpriseEntity cwmee = e.Entity as CWMEnterpriseEntity;
					_lastEMSS_Error = null;
					// The entity's current IsEnabled value picks the enable or disable call, again
					// followed by a tree rebuild.
					if(cwmee.IsEnabled)
					{
						_EMSS.enableEnterpriseEntity(cwmee.WmEE);
					}
					else
					{
						_EMSS.disableEnterpriseEntity(cwmee.WmEE);
					}
				}
				catch(Exception ex)
				{
					String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
					CDiagnostics.WriteLine("OnEnterpriseEntityChange", String.Format("SetEnabled - {0} --> {1}\n{2}", e.OldValue, e.NewValue, errmsg), CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					e.NewValue = e.OldValue;
					e.LastError = ex;
					return;
				}
				//If we make it here its good
				_entityTree.Nodes.Clear();
				GetEntityTree();
			}
			else
			{//Change whatever else might be changed
				try
				{
					CWMEnterpriseEntity cwmee = e.Entity as CWMEnterpriseEntity;
					_lastEMSS_Error = null;
					// Any other change sends the full entity, then copies IconIndex onto the
					// matching tree node's ImageIndex if the node exists.
					_EMSS.updateEnterpriseEntity(cwmee.WmEE);
				}
				catch(Exception ex)
				{
					String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
					CDiagnostics.WriteLine("OnEnterpriseEntityChange", String.Format("All Other Changes - {0} --> {1}\n{2}", e.OldValue, e.NewValue, errmsg), CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					e.NewValue = e.OldValue;
					e.LastError = ex;
					return;
				}
				//If we make it here its good
				TreeNode tn = TreeCombo.FindNodeByTag(_entityTree.Nodes, e.Entity);
				if(tn != null)
				{
					tn.ImageIndex = e.Entity.IconIndex;
				}
			}
			// Reached after a successful change, and also after a rename of an entity that is not
			// an enterprise entity.
			SetRefresh(Refresh.DATA);
		}

		/// <summary>
		/// Field counterpart of OnEnterpriseEntityChange, skipped entirely while BlockMode is set.
		/// A rename goes to the server first and then re-keys the field collection, the instance
		/// table column and the field mappings; enable changes and other changes are sent as
		/// single-field arrays. Failures revert e.NewValue and set e.LastError, except in the
		/// enable branch, which only logs and records the error.
		/// </summary>
		private void OnEnterpriseFieldChange(object sender, CFieldChangeEventArgs e)
		{
			if(BlockMode)
			{
				CDiagnostics.WriteLine("eField Changed Skipped", "BlockMode is " + BlockMode, CDiagnostics.DiagnosticLevel.Verbose);
				return;
			}
			CDiagnostics.WriteLine("eField Changed", e.Field.Name + " Type: " + e.ChangeType.ToString(), CDiagnostics.DiagnosticLevel.Verbose);
			if(e.ChangeType == CFieldChangeEventArgs.FieldChangeType.Rename)
			{//Rename the field in the Enterprise db
				try
				{
					CWMEnterpriseField cwmef = e.Field as CWMEnterpriseField;
					_lastEMSS_Error = null;
					// A field that is not a CWMEnterpriseField makes the as-cast give null; the
					// user is told to retry and nothing is sent.
					if(cwmef == null)//Happens during a retry but the side conditions
					{
						CDiagnostics.WriteLine("E-Field Changed not allowed.", ".other processes busy..", CDiagnostics.DiagnosticLevel.Verbose);
						MessageBox.Show("E-Field Changed not allowed...other processes are busy..\nPlease try again later..");
						return;
					}
					_EMSS.renameEnterpriseField(cwmef.WMEF, e.NewValue);
				}
				catch(Exception ex)
				{
					String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
					CDiagnostics.WriteLine("OnEnterpriseFieldChange", String.Format("Rename - {0} --> {1}\n{2}", e.OldValue, e.NewValue, errmsg), CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					e.NewValue = e.OldValue;
					e.LastError = ex;
					return;
				}
				//If we make it here its good
				if(e.Field.IsEnterpriseField())
				{
					// Only a loaded field collection is re-keyed; the same field object moves from
					// the old key to the new one.
					CWMEnterpriseFieldCollection flds = _fields[e.Field.ParentEntity];
					if(flds != null)
					{
						if(flds.Contains(e.OldValue))
						{
							flds.Remove(e.OldValue);
						}
						flds.Add(e.NewValue, e.Field as CWMEnterpriseField);
					}
					CInstance ci = _instances[e.Field.ParentEntity];
					if(ci != null)
					{
						// Instance table columns are named after fields, so the loaded table's
						// column is renamed in place.
						ci.GetTable.Columns[e.OldValue].ColumnName = e.NewValue; 
					}
					// and update the mapping and mapping columns
					foreach(CModuleVersion mv in _moduleVersions.Values)
					{
						if(mv.FieldMapping != null)
						{
							CWmFieldMappingCollectionCollection efm = mv.FieldMapping;
							CWmFieldMappingCollection fm = efm[e.Field.ParentEntity];
							// A field with no mapping entry gets a null entry under the new name;
							// an existing mapping moves across to the new key.
							CWmFieldMapping cfm = null;
							if(fm != null)
							{
								if(fm.Contains(e.OldValue))
								{
									cfm = fm[e.OldValue];
									fm.Remove(e.OldValue);
								}
								fm.Add(e.NewValue, cfm);
							}
						}
					}
				}
			}
			else if(e.ChangeType == CFieldChangeEventArgs.FieldChangeType.EnableFieldChange)
			{//Change of Enabled state of the field in the Enterprise db
				CDiagnostics.WriteLine("OnEnterpriseFieldChange", string.Format("Enable/Disable Field Change: {0} Type: {1}", e.Field.Name, e.ChangeType.ToString()), CDiagnostics.DiagnosticLevel.Verbose);
				try
				{
					CWMEnterpriseField cwmef = e.Field as CWMEnterpriseField;
					_lastEMSS_Error = null;
					// The field's current IsEnabled value picks the enable or disable call; on
					// success the entity tree is rebuilt.
					if(cwmef.IsEnabled)
					{
						_EMSS.enableEnterpriseFields(new WmEnterpriseField[]{cwmef.WMEF});
					}
					else
					{
						_EMSS.disableEnterpriseFields(new WmEnterpriseField[]{cwmef.WMEF});
					}
				}
				catch(Exception ex)
				{
					String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
					CDiagnostics.WriteLine("OnEnterpriseFieldChange", String.Format("SetIsEnabled{0}", errmsg), CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					return;
				}
				//If we make it here its good
				_entityTree.Nodes.Clear();
				GetEntityTree();
			}
			else
			{//Change whatever else might be changed
				try
				{
					CWMEnterpriseField cwmef = e.Field as CWMEnterpriseField;
					_lastEMSS_Error = null;
					// Any other field change is sent whole with updateEnterpriseFields, and
					// nothing local changes on success.
					_EMSS.updateEnterpriseFields(new WmEnterpriseField[]{cwmef.WMEF});
				}
				catch(Exception ex)
				{
					String errmsg = Constants.GetMessageFromLocalizedError(ex.Message);
					CDiagnostics.WriteLine("OnEnterpriseFieldChange", String.Format("All Other Changes - {0} --> {1}\n{2}", e.OldValue, e.NewValue, errmsg), CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					e.NewValue = e.OldValue;
					e.LastError = ex;
					return;
				}
				//If we make it here its good
			}
			// Reached after a successful change, and also after a rename of a field that is not an
			// enterprise field.
			SetRefresh(Refresh.DATA);
		}
		#endregion
	
		#region Module Meta Data

		/// <summary>
		/// Gets the moduleversions of this server as a CModuleVersionCollection if any
		/// are cached in memory, otherwise gets them from the server's DAS.
		/// </summary>
		/// <returns>CModuleVersionCollection</returns>
		public CModuleVersionCollection GetModuleVersions()
		{
			// Uses the cache as it is, loading it only when empty.
			return GetModuleVersions(false);
		}
		/// <summary>
		/// Gets the module versions of this server as a CModuleVersionCollection if any
		/// are cached in memory, otherwise gets them from the server's DAS.  Allows to 
		/// specify that the module versions should be refreshed before the method returns.
		/// </summary>
		/// <param name="Refresh">bool</param>
		/// <returns>CModuleVersionCollection</returns>
		public CModuleVersionCollection GetModuleVersions(bool Refresh)
		{
			// true re-reads from the server through UpdateModuleVersions; false loads only if the
			// cache is empty. Either way the shared cache object is returned.
			if(Refresh)
			{
				UpdateModuleVersions();
			}
			else
			{
				SetModuleVersions();
			}
			return _moduleVersions;
		}

		/// <summary>
		/// Counts the module version groups the server lists for the data source; zero means none,
		/// or a failed call that leaves _lastEMSS_Error set.
		/// </summary>
		public int IsDataSourceCreated(String DataSource)
		{
			int ret = 0;
			CModuleVersionCollection cmvc = GetModuleVersionsFromDataSource(DataSource);
			if(cmvc != null)
			{
				ret = cmvc.Count;
			}
			return ret;
		}

		/// <summary>
		/// Builds a fresh collection that is not cached, with one CModuleVersion per pair of module
		/// version and group. A version with no groups is only warned about and adds nothing; a
		/// version with two groups adds two entries under their MVGName keys. On failure whatever
		/// was built so far is returned.
		/// </summary>
		public CModuleVersionCollection GetModuleVersionsFromDataSource(String DataSource)
		{
			CModuleVersionCollection ret = new CModuleVersionCollection();
			try
			{
				_lastEMSS_Error = null;
				WmModuleVersion[] mvs = _EMSS.getModuleVersionsFromDataSource(DataSource);
				
				foreach(WmModuleVersion mv in mvs)
				{
					WmModuleVersionGroup[] mvgs = _EMSS.getModuleVersionGroups(mv);
					if(mvgs.Length == 0)
					{
						CDiagnostics.WriteLine("GetModuleVersionsByDataSource", "Warning: No groups for Module Version - " + mv.moduleName + ":" + mv.versionName, CDiagnostics.DiagnosticLevel.Warning);
					}
					foreach(WmModuleVersionGroup mvg in mvgs)
					{
						CModuleVersion cmv = new CModuleVersion(mv, mvg);
						ret.Add(cmv.MVGName, cmv);
					}
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("GetModuleVersionsByDataSource", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
			return ret;
		}

		/// <summary>
		/// Loads module version groups into the shared cache only when it is empty, with the same
		/// per-group expansion as GetModuleVersionsFromDataSource. Once anything was added, even by
		/// a read that failed midway, later calls do not query the server until the cache is
		/// cleared.
		/// </summary>
		private void SetModuleVersions()
		{
			lock(_moduleVersions.SyncRoot)
			{
				if(_moduleVersions.Count == 0)
				{
					try
					{
						_lastEMSS_Error = null;
						WmModuleVersion[] mvs = _EMSS.getModuleVersions();
						foreach(WmModuleVersion mv in mvs)
						{
							WmModuleVersionGroup[] mvgs = _EMSS.getModuleVersionGroups(mv);
							if(mvgs.Length == 0)
							{
								CDiagnostics.WriteLine("GetModuleVersions", "Warning: No groups for Module Version - " + mv.moduleName + ":" + mv.versionName, CDiagnostics.DiagnosticLevel.Warning);
							}
							foreach(WmModuleVersionGroup mvg in mvgs)
							{
								CModuleVersion cmv = new CModuleVersion(mv, mvg);
								_moduleVersions.Add(cmv.MVGName, cmv);
							}
						}
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("GetModuleVersions", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
					}
				}
			}
		}

		/// <summary>
		/// Mark-and-sweep refresh of the module version cache. Lookups use GetHashedName for each
		/// version and group pair while the sweep removes by MVGName, so the two must give the same
		/// key. Entries under EditLock keep their data but are kept as present.
		/// </summary>
		private void UpdateModuleVersions()
		{
			try
			{
				_lastEMSS_Error = null;
				// The lock is held across one getModuleVersionGroups server call per module
				// version.
				WmModuleVersion[] mvs = _EMSS.getModuleVersions();
				lock(_moduleVersions.SyncRoot)
				{
					foreach(CModuleVersion mv in _moduleVersions.Values)
					{
						mv.Purge = true;
					}
					for (int i=0; i<mvs.Length; i++)
					{
						WmModuleVersionGroup[] mvgs = _EMSS.getModuleVersionGroups(mvs[i]);
						if(mvgs.Length == 0)
						{
							CDiagnostics.WriteLine("UpdateModuleVersions", "Warning: No groups for Module Version - " + mvs[i].moduleName + ":" + mvs[i].versionName, CDiagnostics.DiagnosticLevel.Warning);
						}
						foreach(WmModuleVersionGroup wmmvg in mvgs)
						{
							String s = CModuleVersion.GetHashedName(mvs[i],wmmvg);
							if (_moduleVersions.ContainsKey(s))
							{
								CModuleVersion mv = _moduleVersions[s];
								if(!mv.EditLock)
								{
									mv.WMMV = mvs[i];
									mv.WMMVG = wmmvg;
								}
								mv.Purge = false;
							}
							else
							{
								CModuleVersion newMV = new CModuleVersion(mvs[i],wmmvg);
								newMV.Purge = false;
								_moduleVersions.Add(s, newMV);
							}
						}
					}
					ArrayList mvsToRemove = new ArrayList();
					foreach(CModuleVersion mv in _moduleVersions.Values)
					{
						if(mv.Purge)
						{
							mvsToRemove.Add(mv);
						}
					}
					foreach(CModuleVersion mv in mvsToRemove)
					{
						_moduleVersions.Remove(mv.MVGName);
					}
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("UpdateModuleVersions", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Gets the module version groups of the a specifiec wmmv
		/// </summary>
		/// <param name="wmmv"></param>
		/// <returns></returns>
		public WmModuleVersionGroup[] GetModuleVersionGroups(WmModuleVersion wmmv)
		{
			// Returns null, not an empty array, when the server call fails.
			WmModuleVersionGroup[] ret = null;
			try
			{
				_lastEMSS_Error = null;
				ret = _EMSS.getModuleVersionGroups(wmmv);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("GetModuleVersionGroups", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}

			return ret;
		}

		/// <summary>
		/// Gets the module version (and version group) that has the default settings to be used when 
		/// this module is installed..
		/// </summary>
		/// <param name="cmv"></param>
		/// <returns></returns>
		public CModuleVersion GetDefaultModuleVersion(CModuleVersion cmv)
		{
			// Starts from an empty CModuleVersion, which is returned when the groups cannot be
			// read or none is marked defaultGroup. Otherwise the first default group's key is
			// built with GetHashedName and looked up in the cached module versions.
			CModuleVersion ret = new CModuleVersion();
			WmModuleVersionGroup[] mvgs = GetModuleVersionGroups(cmv.WMMV);
			// A failed query (see LastServerCallError) gives null and no default.
			if(mvgs == null)
			{
				return ret;
			}
			foreach(WmModuleVersionGroup mvg in mvgs)
			{
				if(mvg.defaultGroup == true)
				{
					String hashvalue = CModuleVersion.GetHashedName(cmv.WMMV,mvg);
					ret = GetModuleVersions()[hashvalue];
					break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Makes the specified module version group the default when a new module is created.
		/// </summary>
		/// <param name="mv"></param>
		public void MakeModuleVersionGroupDefault(CModuleVersion mv)
		{
		}

		/// <summary>
		/// Creates a new module version group.
		/// </summary>
		/// <param name="WMMV"></param>
		/// <param name="WMMVG"></param>
		/// <returns></returns>
		public CModuleVersion CreateModuleVersionGroup(WmModuleVersion WMMV, WmModuleVersionGroup WMMVG)
		{
			// The cache entry is added only after the server accepts the group; on failure null is
			// returned and _lastEMSS_Error is set.
			CModuleVersion ret = null;
			try
			{
				_lastEMSS_Error = null;
				_EMSS.createModuleVersionGroup(WMMV, WMMVG);
				ret = new CModuleVersion(WMMV, WMMVG);
				_moduleVersions.Add(ret.MVGName,ret);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("CreateModuleVersionGroup", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
			return ret;
		}
		
		/// <summary>
		/// Renames an existing module version group
		/// </summary>
		/// <param name="mv"></param>
		/// <param name="newName"></param>
		public void RenameModuleVersionGroup(CModuleVersion mv, String newName)
		{
			try
			{
				_lastEMSS_Error = null;
				// Nothing is sent when the name is unchanged. The cache key follows the group
				// name, so the entry is removed under the old MVGName before groupName changes and
				// re-added under the new one.
				if(mv.WMMVG.groupName != newName)
				{
					_EMSS.renameModuleVersionGroup(mv.WMMV, mv.WMMVG, newName);
					_moduleVersions.Remove(mv.MVGName);
					mv.WMMVG.groupName = newName;
					_moduleVersions.Add(mv.MVGName,mv);
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("RenameModuleVersionGroup", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}
		
		/// <summary>
		/// Removes an existing module version group
		/// </summary>
		/// <param name="mv"></param>
		public void RemoveModuleVersionGroup(CModuleVersion mv)
		{
			try
			{
				_lastEMSS_Error = null;
				// The cache entry goes only after the server removal succeeds.
				_EMSS.removeModuleVersionGroup(mv.WMMV, mv.WMMVG);
				_moduleVersions.Remove(mv.MVGName);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("RemoveModuleVersionGroup", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Gets the entity tree for the module entities.  This exists
		/// as a library from whos members nodes for display are copied.
		/// </summary>
		/// <param name="ModuleVersion"></param>
		/// <returns></returns>
		public TreeView GetModuleEntityTree(string ModuleVersion)
		{
			// Built once per module version and stored on it; later calls return the stored tree
			// without asking the server again.
			SetModuleVersions();
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			if(cmv.EntityTree == null)
			{
				TreeView tv = new TreeView();
				//Initial Screen rendering is slow, hold it down
				tv.BeginUpdate();
				CWMMVEntityCollection mvec = GetModuleEntities(ModuleVersion);
				foreach(CWMMVEntity mve in mvec.Values )
				{
					AddNode(mve, tv.Nodes);
				}
				cmv.EntityTree = tv;
				tv.EndUpdate();
			}
			return cmv.EntityTree;
		}

		/// <summary>
		/// Gets a list of module entities for a given wmmv
		/// </summary>
		/// <param name="ModuleVersion"></param>
		/// <returns></returns>
		public CWMMVEntityCollection GetModuleEntities(string ModuleVersion)
		{
			// Loads a version's module entities once and stores them on the CModuleVersion; after
			// a failure an empty or partial collection is stored and not re-read. Parents are
			// linked in a second pass, as in GetEntities, and a bad parent reference is logged per
			// entity without stopping the rest.
			SetModuleVersions();
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			if(cmv.Entities == null)
			{
				CWMMVEntityCollection cec = new CWMMVEntityCollection();
				Cursor.Current = Cursors.AppStarting;
				try
				{
					_lastEMSS_Error = null;
					WmModuleVersionEntity[] mvea = _EMSS.getModuleVersionEntities(cmv.WMMV);
					foreach(WmModuleVersionEntity wmmve in mvea)
					{
						CWMMVEntity cwmmve = new CWMMVEntity(wmmve, cmv);
						cec.Add(cwmmve.Name, cwmmve);
					}
					foreach(WmModuleVersionEntity wmmve in mvea)
					{
						try
						{
							CWMMVEntity cwmmve = cec[wmmve.entityName];
							if(wmmve.parentEntityName != null && wmmve.parentEntityName.Length > 0)
							{
								cwmmve.Parent = cec[wmmve.parentEntityName];
							}
						}
						catch(Exception ex)
						{
							CDiagnostics.WriteLine("GetModuleEntities", ex.Message, CDiagnostics.DiagnosticLevel.Error);
							_lastEMSS_Error = ex;
						}
					}
				}
				catch(Exception ex)
				{
					CDiagnostics.WriteLine("GetModuleEntities", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
				}
				Cursor.Current = Cursors.Default;
				cmv.Entities = cec;
			}
			return cmv.Entities;
		}


		/// <summary>
		/// Returns the cached list view of dimension or non-dimension fields for a module entity.
		/// On first use both views are created together with DataLoading set, and CallModuleFields
		/// starts the asynchronous read that fills them, so the view returned then may still be
		/// empty. If the module entity is unknown both views are marked loaded at once and stay
		/// empty.
		/// </summary>
		public ListViewEx GetModuleFieldListView(string ModuleVersion, String ModuleEntity, bool isDimension)
		{
			SetModuleVersions();
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			ListViewExCollection lvx;
			if(isDimension)
			{
				lvx = cmv.DimensionFieldLVs;
			}
			else
			{
				lvx = cmv.NonDimensionFieldLVs;
			}
			ListViewEx lv = lvx[ModuleEntity];
			if(lv == null)
			{
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				ListViewEx lvD = new ListViewEx();
				lvD.DataLoading = true;
				lvD.HideSelection = false;
				// Column captions come from the keys of MappingLVColumnWidths, each 80 pixels
				// wide, identically for both views.
				foreach(DictionaryEntry d in CModuleVersion.MappingLVColumnWidths)
				{
					lvD.Columns.Add(d.Key.ToString(), 80, HorizontalAlignment.Left);
				}
				cmv.DimensionFieldLVs.Add(ModuleEntity, lvD);

				ListViewEx lvND = new ListViewEx();
				lvND.HideSelection = false;
				lvND.DataLoading = true;
				foreach(DictionaryEntry d in CModuleVersion.MappingLVColumnWidths)
				{
					lvND.Columns.Add(d.Key.ToString(), 80, HorizontalAlignment.Left);
				}
				cmv.NonDimensionFieldLVs.Add(ModuleEntity, lvND);
				
				CWMMVEntity cwmmve = GetModuleEntities(cmv.MVGName)[ModuleEntity];
				if(cmv != null && cwmmve != null)
				{
					CallModuleFields(cmv, cwmmve);
				}
				else
				{
					lvD.DataLoading = false;
					lvND.DataLoading = false;
				}
				Cursor.Current = oldCursor;
				lv = lvx[ModuleEntity];
			}
			return lv;
		}

		/// <summary>
		/// Synchronous counterpart of the read in Callback_ModuleFields. The Fields collection is
		/// first seeded with a null slot per module entity; a null slot is then filled from the
		/// server and stored, even if the read failed and the list is empty. An entity name not in
		/// the version gives an empty list that is not cached.
		/// </summary>
		public CWMMVFieldArrayList GetModuleFields(string ModuleVersion, string ModuleEntity)
		{
			SetModuleVersions();
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			if(cmv.Fields == null)
			{
				CWMMVFieldArrayListCollection mval = new CWMMVFieldArrayListCollection();
				foreach(CWMMVEntity cwmmve in GetModuleEntities(ModuleVersion).Values)
				{
					mval.Add(cwmmve.Name, null);
				}
				cmv.Fields = mval;
			}
			CWMMVFieldArrayList cmval = cmv.Fields[ModuleEntity];
			if(cmval == null)
			{
				cmval = new CWMMVFieldArrayList();
				if(cmv.Entities.Contains(ModuleEntity))
				{
					try
					{
						_lastEMSS_Error = null;
						CWMMVEntity cwmmve = cmv.Entities[ModuleEntity];
						WmModuleVersionField[] wmmvfa = _EMSS.getModuleVersionFields(cmv.WMMV,
                                                                                     cwmmve.WMMVE);
						foreach(WmModuleVersionField wmmvf in wmmvfa)
						{
							CWMMVField cwmmvf = new CWMMVField(wmmvf, cmv);
							cmval.Add(cwmmvf);
						}
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("GetModuleFields", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
					}
					cmv.Fields[ModuleEntity] = cmval;
				}
				else
				{
					return cmval;
				}
			}
			return cmv.Fields[ModuleEntity];
		}

		/// <summary>
		/// Only one field request can be outstanding. A request made meanwhile waits in
		/// _moduleFieldsPending, and Callback_ModuleFields starts it when the outstanding one is
		/// read.
		/// </summary>
		public void CallModuleFields(CModuleVersion mv, CWMMVEntity mve)
		{
			// The lock on the queue also guards the busy flag, so the check and set cannot
			// interleave with another caller. Null arguments are neither started nor queued, which
			// is how Callback_ModuleFields stops once its queue is empty.
			lock(_moduleFieldsPending)
			{
				ModuleFieldsCallbackAsyncState ss = new ModuleFieldsCallbackAsyncState();
				ss.mv = mv;
				ss.mve = mve;
				if(mv != null && mve != null && !this._ModuleFieldsCallback)
				{
					this._ModuleFieldsCallback = true;
					AsyncCallback asyncCallback = new AsyncCallback(this.Callback_ModuleFields);
					// The state struct travels as the AsyncState and comes back in
					// Callback_ModuleFields.
					_EMSS.BegingetModuleVersionFields(mv.WMMV, mve.WMMVE, asyncCallback, ss);
				}
				else if(mv != null && mve != null)
				{
					_moduleFieldsPending.Enqueue(ss);
				}
			}
		}

		/// <summary>
		/// Completes one field read, caches the list on the module version and fills the two list
		/// views, then starts the next queued request. If a list is already cached for the entity,
		/// for example by GetModuleFields, EndgetModuleVersionFields is not called and the cached
		/// list is used. Each field goes to the dimension or non-dimension view by IsDimension, and
		/// both views are then marked loaded.
		/// </summary>
		public void Callback_ModuleFields(IAsyncResult ar)
		{
			// The flag is cleared before the result is read and outside the queue lock.
			_ModuleFieldsCallback = false;
			ModuleFieldsCallbackAsyncState ss
				= (ModuleFieldsCallbackAsyncState)ar.AsyncState;
			CModuleVersion mv = ss.mv;
			CWMMVEntity mve = ss.mve;
			CWMMVFieldArrayListCollection mval;
			if(mv.Fields == null)
			{
				mval = new CWMMVFieldArrayListCollection();
				foreach(CWMMVEntity m1 in GetModuleEntities(mv.MVGName).Values)
				{
					mval.Add(m1.Name, null);
				}
				mv.Fields = mval;
			}
			CWMMVFieldArrayList cmval = mv.Fields[mve.Name];
			if(cmval == null)
			{
				cmval = new CWMMVFieldArrayList();
				if(mv.Entities.Contains(mve.Name))
				{
					try
					{
						_lastEMSS_Error = null;
						WmModuleVersionField[] wmmvfa = _EMSS.EndgetModuleVersionFields(ar);
						foreach(WmModuleVersionField wmmvf in wmmvfa)
						{
							CWMMVField cwmmvf = new CWMMVField(wmmvf, mv);
							cmval.Add(cwmmvf);
						}
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("Callback_ModuleFields", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
					}
					mv.Fields[mve.Name] = cmval;
				}
			}
			if(cmval != null)
			{
				int n = cmval.Count;
				ListViewEx lvDim = mv.DimensionFieldLVs[mve.Name];
				ListViewEx lvNonDim = mv.NonDimensionFieldLVs[mve.Name];
				if(lvDim != null && lvNonDim != null)
				{
					lvDim.BeginUpdate();
					lvNonDim.BeginUpdate();
					for(int i=0;i<n;i++)
					{
						CWMMVField f = cmval[i];
						ListViewItem lvItem = new ListViewItem
							(new string[] {f.Name,f.Heading1,f.Heading2,f.Description,
											  f.GroupType} );
						// Every item's Tag is the entity's whole field list, not the single field.
						lvItem.Tag = cmval; //the ArrayList of fields
						if(f.IsDimension)
						{
							try
							{
								// Once the view has a window handle it belongs to the UI thread,
								// so the item is added through Invoke; before that it is added
								// directly.
								if(lvDim.IsHandleCreated)
								{
									lvDim.Invoke(new ListViewUpdateHandler(this.ListViewUpdate), new object[]{lvDim, lvItem});
								}
								else
								{
									lvDim.Items.Add(lvItem);
								}
							}
							catch(Exception ex)
							{
								CDiagnostics.WriteLine("Callback_ModuleFields(ListViewUpdate)", ex.Message, CDiagnostics.DiagnosticLevel.Error);
							}
						}
						else
						{
							try
							{
								if(lvNonDim.IsHandleCreated)
								{
									lvNonDim.Invoke(new ListViewUpdateHandler(this.ListViewUpdate), new object[]{lvNonDim, lvItem});
								}
								else
								{
									lvNonDim.Items.Add(lvItem);
								}
							}
							catch(Exception ex)
							{
								CDiagnostics.WriteLine("Callback_ModuleFields(ListViewUpdate)", ex.Message, CDiagnostics.DiagnosticLevel.Error);
							}
						}
					}
					lvDim.EndUpdate();
					lvNonDim.EndUpdate();
					lvDim.DataLoading = false;
					lvNonDim.DataLoading = false;
				}
			}
			// The first request that waited for this one is started now.
			ModuleFieldsCallbackAsyncState next = new ModuleFieldsCallbackAsyncState();
			lock(_moduleFieldsPending)
			{
				if(_moduleFieldsPending.Count > 0)
				{
					next = (ModuleFieldsCallbackAsyncState)_moduleFieldsPending.Dequeue();
				}
			}
			// With an empty queue next keeps its null members, so CallModuleFields does nothing
			// and the chain stops until a new request arrives.
			CallModuleFields(next.mv, next.mve);
		}
		
		/// <summary>
		/// Signature of ListViewUpdate, which Control.Invoke runs on the list view's UI thread.
		/// </summary>
		private delegate void ListViewUpdateHandler(ListViewEx LV, ListViewItem lvi);

		/// <summary>
		/// Carries the module version and entity through the asynchronous call; being a struct it
		/// is boxed into the AsyncState.
		/// </summary>
		private struct ModuleFieldsCallbackAsyncState
		{
			public CModuleVersion mv;
			public CWMMVEntity mve;
		}

		private void ListViewUpdate(ListViewEx LV, ListViewItem lvi)
		{
			LV.Items.Add(lvi);
		}
		
		/// <summary>
		/// Collects promoted UDC fields only from groups marked defaultGroup, with one server call
		/// per such group.
		/// </summary>
		public CWMMVUDCFieldArrayList GetPromotedUDCFields()
		{
			CWMMVUDCFieldArrayList pudcf = new CWMMVUDCFieldArrayList();
			foreach(CModuleVersion mv in GetModuleVersions().Values)
			{
				if(mv.WMMVG.defaultGroup)
				{
					pudcf.AddRange(GetPromotedUDCFields(mv));
				}
			}
			return pudcf;
		}

		public CWMMVUDCFieldArrayList GetPromotedUDCFields(CModuleVersion mv)
		{
			// On failure an empty or partial list comes back with _lastEMSS_Error set; the other
			// UDC readers below behave the same way.
			CWMMVUDCFieldArrayList cmvudfal = new CWMMVUDCFieldArrayList();
			try
			{
				_lastEMSS_Error = null;
				WmModuleVersionUdcField[] wmmvudfa = _EMSS.getModuleVersionUdcFields(mv.WMMV);
				foreach(WmModuleVersionUdcField wmmvudf in wmmvudfa)
				{
					CWMMVUDCField cmvudf = new CWMMVUDCField(wmmvudf, mv);
					cmvudfal.Add(cmvudf);
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("GetPromotedUDCFields", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
			return cmvudfal;
		}

		public CWMMVUDCFieldArrayList GetRemoteUDCFields(CModuleVersion mv, CWMMVEntity mve)
		{
			CWMMVUDCFieldArrayList cmvudfal = new CWMMVUDCFieldArrayList();
			try
			{
				_lastEMSS_Error = null;
				WmModuleVersionUdcField[] wmmvudfa = _EMSS.getRemoteUdcFields(mv.WMMV, mve.WMMVE);
				foreach(WmModuleVersionUdcField wmmvudf in wmmvudfa)
				{
					CWMMVUDCField cmvudf = new CWMMVUDCField(wmmvudf, mv);
					cmvudfal.Add(cmvudf);
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("GetRemoteUDCFields", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
			return cmvudfal;
		}
		
		public CWMMVUDCFieldArrayList GetDependentUDCs(CModuleVersion mv, CWMMVUDCField mvudcf)
		{
			CWMMVUDCFieldArrayList cmvudfal = new CWMMVUDCFieldArrayList();
			try
			{
				_lastEMSS_Error = null;
				// Dependent fields are tied to the module version of the given field; mv only
				// selects the server query.
				WmModuleVersionUdcField[] wmmvudfa = _EMSS.getDependantUdcFields(mv.WMMV, mvudcf.WMMVUDCF);
				foreach(WmModuleVersionUdcField wmmvudf in wmmvudfa)
				{
					CWMMVUDCField cmvudf = new CWMMVUDCField(wmmvudf, mvudcf.ModuleVersion);
					cmvudfal.Add(cmvudf);
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("GetDependentUDCs", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
			return cmvudfal;
		}

		public void NominateUDC(CWMMVUDCField mvudcf)
		{
			try
			{
				_lastEMSS_Error = null;
				_EMSS.nominateUdcField(mvudcf.ModuleVersion.WMMV, mvudcf.WMMVUDCF);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("NominateUDC", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}
		public void NominateUDCFields(CModuleVersion mv,CWMMVUDCFieldArrayList mvudcfal)
		{
			try
			{
				_lastEMSS_Error = null;
				// Copies the server objects into a plain array for the single batch call.
				WmModuleVersionUdcField[] wmmvudcfa = new WmModuleVersionUdcField[mvudcfal.Count];
				for(int i = 0; i < wmmvudcfa.Length; i++)
				{
					wmmvudcfa[i] = mvudcfal[i].WMMVUDCF;
				}
				_EMSS.nominateUdcFields(mv.WMMV, wmmvudcfa);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("NominateUDCFields", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}
				
		public void RemoveUDCNomination(CWMMVUDCField mvudcf)
		{
			try
			{
				_lastEMSS_Error = null;
				_EMSS.removeNominatedUdcField(mvudcf.ModuleVersion.WMMV, mvudcf.WMMVUDCF);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("RemoveUDCNomination", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
		}
		#endregion

		#region Mappings

		/// <summary>
		/// Starts asynchronous entity and field mapping reads for the module versions. Each Call
		/// method starts a read only when none of its kind is outstanding, so a version reached
		/// while a read of that kind is still running is skipped, not queued.
		/// </summary>
		private void UpdateMappings()
		{
			// GetModuleVersions loads the cache if it is empty; its SyncRoot is held while the
			// reads are started.
			lock(GetModuleVersions().SyncRoot)
			{
				foreach(CModuleVersion mv in GetModuleVersions().Values)
				{
					CallModuleEntityMapping(mv);
					CallModuleFieldMapping(mv);
				}
			}
		}
		
		/// <summary>
		/// Gets the entity mapping for a particular module as a CWmEntityMappingCollection if any
		/// are cached in memory, otherwise gets them from the module server's DAS.
		/// </summary>
		/// <param name="ModuleVersion"></param>
		/// <returns></returns>
		public CWmEntityMappingCollection GetModuleEntityMapping(string ModuleVersion)
		{
			// Loads a version's entity mappings once, keyed by enterprise entity name, and stores
			// them on the version; after a failure an empty or partial collection is stored and
			// later kept current by Callback_ModuleEntityMapping.
			SetModuleVersions();
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			if(cmv.EntityMapping == null)
			{
				CWmEntityMappingCollection cecm = new CWmEntityMappingCollection();
				try
				{
					_lastEMSS_Error = null;
					WmEntityMapping[] wmem = _EMSS.getEntityMapping(cmv.WMMV, cmv.WMMVG);
					foreach(WmEntityMapping wemm in wmem)
					{
						CWmEntityMapping cemm = new CWmEntityMapping(wemm, cmv);
						cecm.Add(wemm.enterpriseEntityName, cemm);
					}
				}
				catch(Exception ex)
				{
					CDiagnostics.WriteLine("GetModuleEntityMapping", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
				}
				cmv.EntityMapping = cecm;
			}
			return cmv.EntityMapping;
		}

		/// <summary>
		/// Gets the entity mapping as a CWmFieldMappingCollection for a given Module Version and entity if any
		/// are cached in memory, otherwise gets them from the module server's DAS.
		/// </summary>
		/// <param name="ModuleVersion"></param>
		/// <param name="Entity"></param>
		/// <returns></returns>
		public CWmFieldMappingCollection GetModuleFieldMapping(string ModuleVersion, string Entity)
		{
			// On first use builds the version's field mappings as one collection per enterprise
			// entity, seeded empty for every cached entity so entities without mappings still have
			// an entry, then filled from one getFieldMapping call. A mapping that cannot be added
			// is logged and skipped without ending the read.
			SetModuleVersions();
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			if(cmv.FieldMapping == null)
			{
				CWmFieldMappingCollectionCollection ccfmGrandCollection = new CWmFieldMappingCollectionCollection();
				foreach(CWMEnterpriseEntity cwmee in this.GetEntities().Values)
				{
					ccfmGrandCollection.Add(cwmee.Name, new CWmFieldMappingCollection());
				}
				try
				{
					_lastEMSS_Error = null;
					WmFieldMapping[] wefma = _EMSS.getFieldMapping(cmv.WMMV, cmv.WMMVG);
					foreach(WmFieldMapping wefm in wefma)
					{
						CWmFieldMapping cefm = new CWmFieldMapping(wefm, cmv);
						CWmFieldMappingCollection ccfmCollection = ccfmGrandCollection[wefm.enterpriseEntityName];
						try
						{
							ccfmCollection.Add(wefm.enterpriseFieldName, cefm);
						}
						catch(Exception ex)
						{
							CDiagnostics.WriteLine("GetModuleFieldMapping (efm.Add)", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						}
					}
				}
				catch(Exception ex)
				{
					CDiagnostics.WriteLine("GetModuleFieldMapping (fill all the mappings)", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
				}

				cmv.FieldMapping = ccfmGrandCollection;
			}
			// A null slot, such as a placeholder from Entity_Add, triggers a second read of all
			// mappings filtered to this entity. If that read fails the slot stays null and null is
			// returned.
			CWmFieldMappingCollection cwfmc = cmv.FieldMapping[Entity];
			if(cwfmc == null)
			{
				try
				{
					_lastEMSS_Error = null;
					cwfmc = new CWmFieldMappingCollection();
					WmFieldMapping[] wmfma = _EMSS.getFieldMapping(cmv.WMMV, cmv.WMMVG);
					foreach(WmFieldMapping wmfm in wmfma)
					{
						if(wmfm.enterpriseEntityName.Equals(Entity))
						{
							CWmFieldMapping cwfm = new CWmFieldMapping(wmfm, cmv);
							cwfmc.Add(wmfm.enterpriseFieldName, cwfm);
						}
					}
					cmv.FieldMapping[Entity] = cwfmc;
				}
				catch(Exception ex)
				{
					CDiagnostics.WriteLine("GetModuleFieldMapping", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
				}
			}
			return cmv.FieldMapping[Entity];
		}
		
		/// <summary>
		/// Starts an asynchronous entity mapping read unless one is outstanding, in which case the
		/// request is dropped; the module version rides along as the AsyncState.
		/// </summary>
		public void CallModuleEntityMapping(CModuleVersion mv)
		{
			if(!this._ModuleEntityMappingCallback)
			{
				this._ModuleEntityMappingCallback = true;
				AsyncCallback asyncCallback = new AsyncCallback(this.Callback_ModuleEntityMapping);
				_EMSS.BegingetEntityMapping(mv.WMMV, mv.WMMVG, asyncCallback, mv);
			}
		}

		/// <summary>
		/// Busy flag for entity mapping reads; unlike the field-list flag it is not guarded by a
		/// lock.
		/// </summary>
		private bool _ModuleEntityMappingCallback = false;

		/// <summary>
		/// Mark-and-sweep refresh of one version's entity mappings: existing entries are marked,
		/// those the server returns are updated and unmarked or created, and those still marked are
		/// removed. Null placeholders are skipped by both passes, so they survive.
		/// </summary>
		public void Callback_ModuleEntityMapping(IAsyncResult ar)
		{
			_ModuleEntityMappingCallback = false;
			CModuleVersion mv = (CModuleVersion)ar.AsyncState;
			CWmEntityMappingCollection cecm = mv.EntityMapping;
			if(cecm == null)
			{
				cecm = new CWmEntityMappingCollection();
				mv.EntityMapping = cecm;
			}
			foreach(CWmEntityMapping cwem in cecm.Values)
			{
				if(cwem != null)cwem.Purge = true;
			}
			_lastEMSS_Error = null;
			try
			{
				WmEntityMapping[] wmem = _EMSS.EndgetEntityMapping(ar);
				foreach(WmEntityMapping wemm in wmem)
				{
					CWmEntityMapping cemm = cecm[wemm.enterpriseEntityName];
					if(cemm == null)
					{
						cemm = new CWmEntityMapping(wemm, mv);
						// The indexer, since a placeholder left by Entity_Add may hold the key.
						cecm[wemm.enterpriseEntityName] = cemm;
					}
					else
					{
						cemm.WMEM = wemm;
						cemm.Purge = false;
					}
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("Callback_ModuleEntityMapping", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}			
			ArrayList ccemToRemove = new ArrayList();
			foreach(CWmEntityMapping cwem in cecm.Values)
			{
				if(cwem != null && cwem.Purge)
				{
					ccemToRemove.Add(cwem);
				}
			}
			foreach(CWmEntityMapping cwem in ccemToRemove)
			{
				cecm.Remove(cwem.WMEM.enterpriseEntityName);
			}
		}
		
		public void CallModuleFieldMapping(CModuleVersion mv)
		{
			if(!this._ModuleFieldMappingCallback)
			{
				this._ModuleFieldMappingCallback = true;
				AsyncCallback asyncCallback = new AsyncCallback(this.Callback_ModuleFieldMapping);
				_EMSS.BegingetFieldMapping(mv.WMMV, mv.WMMVG, asyncCallback, mv);
			}
		}

		/// <summary>
		/// Busy flag for field mapping reads, set by CallModuleFieldMapping and cleared first thing
		/// in its callback.
		/// </summary>
		private bool _ModuleFieldMappingCallback = false;
		/// <summary>
		/// Same mark-and-sweep per enterprise entity. An entity missing from the collection, or held
		/// by a null placeholder, gets a new collection. Null placeholders survive the sweep.
		/// </summary>
		public void Callback_ModuleFieldMapping(IAsyncResult ar)
		{
			_ModuleFieldMappingCallback = false;
			// The mark pass reaches every loaded mapping of every entity, so a mapping the server
			// no longer lists goes in the sweep below: if entity A held fields X and Y and the
			// server now returns only X, Y is removed from A's collection.
			CModuleVersion mv = (CModuleVersion)ar.AsyncState;
			CWmFieldMappingCollectionCollection ccfmGrandCollection
				= mv.FieldMapping;
			if(ccfmGrandCollection == null)
			{
				ccfmGrandCollection = new CWmFieldMappingCollectionCollection();
				mv.FieldMapping = ccfmGrandCollection;
			}						
			foreach(CWmFieldMappingCollection col in ccfmGrandCollection.Values)
			{
				// A null collection is a placeholder left by Entity_Add.
				if(col == null) continue;
				foreach(CWmFieldMapping cwfm in col.Values)
				{
					if(cwfm != null)cwfm.Purge = true;
				}
			}
			_lastEMSS_Error = null;
			try
			{
				WmFieldMapping[] wefma = _EMSS.EndgetFieldMapping(ar);
				foreach(WmFieldMapping wefm in wefma)
				{
					CWmFieldMappingCollection ccfmCollection
						= ccfmGrandCollection[wefm.enterpriseEntityName];
					if(ccfmCollection == null)
					{
						ccfmCollection = new CWmFieldMappingCollection();
						// The indexer, since a placeholder may hold the key already.
						ccfmGrandCollection[wefm.enterpriseEntityName] = ccfmCollection;
					}
					// Errors on single mappings are logged and skipped so the rest of the read
					// still applies.
					try
					{
						CWmFieldMapping cefm = ccfmCollection[wefm.enterpriseFieldName];
						if(cefm == null)
						{
							cefm = new CWmFieldMapping(wefm, mv);
							ccfmCollection.Add(wefm.enterpriseFieldName, cefm);
						}
						else
						{
							cefm.WMFM = wefm;
							cefm.Purge = false;
						}
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("Callback_ModuleFieldMapping (efm.Add)", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					}
				}
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("Callback_ModuleFieldMapping", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}
			foreach(CWmFieldMappingCollection col in ccfmGrandCollection.Values)
			{
				if(col == null) continue;
				ArrayList ccfmToRemove = new ArrayList();
				foreach(CWmFieldMapping cwfm in col.Values)
				{
					if(cwfm != null && cwfm.Purge)
					{
						ccfmToRemove.Add(cwfm);
					}
				}
				foreach(CWmFieldMapping cwfm in ccfmToRemove)
				{
					col.Remove(cwfm.WMFM.enterpriseFieldName);
				}
			}
		}
		
		/// <summary>
		/// Creates, retargets or removes one enterprise entity's mapping, depending on whether a
		/// mapping exists and whether MVEntityName is blank after trimming: none plus a name
		/// creates it, an existing one plus a name updates it, an existing one plus a blank name
		/// removes it, and none plus a blank name does nothing. The cache changes only after the
		/// server accepts, and both mapping reads are then restarted for the version.
		/// </summary>
		public void SetMappedEntityName(string ModuleVersion, string EnterpriseEntity, string MVEntityName)
		{
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			//First check to see if the Enterprise Entity has a Mapping..
			CWmEntityMappingCollection ccemc = GetModuleEntityMapping(ModuleVersion);
			CWmEntityMapping cem = ccemc[EnterpriseEntity];
			if(cem == null)
			{//No Existing Mapped Entity was found...
				if(MVEntityName.Trim().Length > 0)
				{//Entry is is not an existing Mapped Entity but there is an MVEntity to map to
					WmEntityMapping wem = new WmEntityMapping();
					wem.enterpriseEntityName = EnterpriseEntity;
					wem.moduleVersionEntityName = MVEntityName;
					cem = new CWmEntityMapping(wem, cmv);
					bool noErrors = true;
					try
					{
						_lastEMSS_Error = null;
						_EMSS.createEntityMapping(cmv.WMMV, cmv.WMMVG, cem.WMEM);
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("SetMappedEntityName", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
						noErrors = false;
					}
					if(noErrors)
					{
						GetModuleEntityMapping(ModuleVersion)[EnterpriseEntity] = cem;
					}
				}
			}
			else
			{// A Mapped Entity was found..
				if(MVEntityName.Trim().Length > 0)
				{//Modify the name of the module version entity that the enterprise one will map to
					bool noErrors = true;
					try
					{
						_lastEMSS_Error = null;
						WmModuleVersionEntity wmmve;
						// The target's server object comes from the module entities when known;
						// otherwise a stub carrying only the name is sent.
						CWMMVEntity cwmmve = this.GetModuleEntities(ModuleVersion)[MVEntityName];
						if(cwmmve != null)
						{
							wmmve = cwmmve.WMMVE;
						}
						else
						{
							wmmve = new WmModuleVersionEntity();
							wmmve.entityName = MVEntityName;
						}
						_EMSS.updateEntityMapping(cmv.WMMV, cmv.WMMVG, cem.WMEM, wmmve);
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("SetMappedEntityName", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
						noErrors = false;
					}
					if(noErrors)
					{
						cem.Name = MVEntityName;
					}
				}
				else
				{//Delete the Mapped Entity entry...
					bool noErrors = true;
					try
					{
						_lastEMSS_Error = null;
						_EMSS.removeEntityMapping(cmv.WMMV, cmv.WMMVG, cem.WMEM);
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("SetMappedEntityName", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
						noErrors = false;
					}
					if(noErrors)
					{
						// The slot is set to null rather than removed, so the entity keeps a key
						// with no mapping.
						GetModuleEntityMapping(ModuleVersion)[EnterpriseEntity] = null;
					}
				}
			}
			// Started whatever the outcome above; each start is dropped if a read of its kind is
			// still running.
			CallModuleEntityMapping(cmv);
			CallModuleFieldMapping(cmv);
		}
		
		/// <summary>
		/// Same four cases as SetMappedEntityName, for one enterprise field. A server failure on
		/// create or update returns at once without restarting the mapping read, while a failed
		/// removal still restarts it.
		/// </summary>
		public void SetMappedFieldName(string ModuleVersion, string EnterpriseEntity, string EnterpriseField, string MVEntityName, string MVFieldName)
		{
			CModuleVersion cmv = _moduleVersions[ModuleVersion];
			//First check to see if the Enterprise Field has a Mapping..
			CWmFieldMappingCollection fmc = GetModuleFieldMapping(ModuleVersion, EnterpriseEntity);
			CWmFieldMapping cefm = fmc[EnterpriseField];
			if(cefm == null)
			{//No Existing Field Mapping was found...
				if(MVFieldName.Trim().Length > 0)
				{//Entry is is not an existing Field Mapping but there is an MVField to map to
					WmFieldMapping wefm = new WmFieldMapping();
					wefm.enterpriseEntityName = EnterpriseEntity;
					wefm.enterpriseFieldName = EnterpriseField;
					wefm.moduleVersionEntityName = MVEntityName;
					wefm.moduleVersionFieldName = MVFieldName;
					cefm = new CWmFieldMapping(wefm, cmv);
					bool noErrors = true;
					try
					{
						_lastEMSS_Error = null;
						_EMSS.createFieldMapping(cmv.WMMV, cmv.WMMVG, cefm.WMFM);
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("SetMappedFieldName", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
						noErrors = false;
						return;
					}
					if(noErrors)
					{
						GetModuleFieldMapping(ModuleVersion, EnterpriseEntity)[EnterpriseField] = cefm;
					}
				}
			}
			else
			{// A Field Mapping was found..
				if(MVFieldName.Trim().Length > 0)
				{//Modify the name of the module version Field that the enterprise one will map to
					bool noErrors = true;
					try
					{
						_lastEMSS_Error = null;
						WmModuleVersionField wmmvf;
						// The module field is looked up in the synchronously loaded field list; a
						// lookup that throws counts as not found, and then a stub carrying the
						// entity and field names is sent.
						CWMMVFieldArrayList cwmmval = GetModuleFields(ModuleVersion, MVEntityName);
						CWMMVField cwmmvf = null;
						try
						{
							cwmmvf = cwmmval[MVFieldName];
						}
						catch
						{}
						if(cwmmvf != null)
						{
							wmmvf = cwmmvf.WMMVF;
						}
						else
						{
							wmmvf = new WmModuleVersionField();
							wmmvf.entityName = MVEntityName;
							wmmvf.fieldName = MVFieldName;
						}
						_EMSS.updateFieldMapping(cmv.WMMV, cmv.WMMVG, cefm.WMFM, wmmvf);
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("SetMappedFieldName", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
						noErrors = false;
						return;
					}
					if(noErrors)
					{
						// The cached mapping now points at the new module field and its entity.
						cefm.Name = MVFieldName;
						cefm.ParentEntity = MVEntityName;
					}
				}
				else
				{//Delete the Field Mapping entry...
					bool noErrors = true;
					try
					{
						_lastEMSS_Error = null;
						_EMSS.removeFieldMapping(cmv.WMMV, cmv.WMMVG, cefm.WMFM);
					}
					catch(Exception ex)
					{
						CDiagnostics.WriteLine("SetMappedFieldName", ex.Message, CDiagnostics.DiagnosticLevel.Error);
						_lastEMSS_Error = ex;
						noErrors = false;
					}
					if(noErrors)
					{
						GetModuleFieldMapping(ModuleVersion, EnterpriseEntity)[EnterpriseField] = null;
					}
				}
			}
			CallModuleFieldMapping(cmv);
		}
		
		#endregion
		
		#region Instances

		/// <summary>
		/// Discards the cached instance table of the field's entity so the next GetInstances call
		/// reads it again with the changed columns; the handler is detached and the instance
		/// disposed first. Errors from GetInstances are swallowed, and true is the only value
		/// returned.
		/// </summary>
		public bool ModifyInstanceTable(CWMEnterpriseField fld, EnterpriseData.EDataChangeType eType)
		{
			CInstance ci = null;
			try
			{
				ci = GetInstances(fld.ParentEntity);
			}
			catch(Exception)
			{
				ci = null;
			}
			if(ci != null) 
			{//remove this column
				ci.InstanceColumnChange -= new CInstance.InstanceColumnChangeHandler(instance_InstanceColumnChange);
				ci.Dispose(true);
				_instances[fld.ParentEntity] = null;
			}
			return true;
		}
		
		/// <summary>
		/// Seeds a null slot per cached entity when the instance cache is empty, then reads an
		/// entity's instance data from the server on first request and caches it with the
		/// column-change handler attached. Returns null for an entity GetEntityByName cannot find
		/// after its server refresh; a failed read is logged and rethrown, leaving the slot
		/// unchanged.
		/// </summary>
		public CInstance GetInstances(string EnterpriseEntity)
		{
			if(_instances.Count == 0)
			{
				foreach(CWMEnterpriseEntity ent in this.GetEntities().Values)
				{
					_instances.Add(ent.Name, null);
				}
			}
			CInstance ci = _instances[EnterpriseEntity];
			
			CWMEnterpriseEntity cwmee = GetEntityByName(EnterpriseEntity);
			if(cwmee == null)
			{
				return null;
			}
			if(ci == null)
			{
				try
				{
					_lastEMSS_Error = null;
					WmInstanceData wmid = _EMSS.getInstanceData(cwmee.WmEE);
					ci = new CInstance(wmid);
				}
				catch(Exception ex)
				{
					CDiagnostics.WriteLine("GetInstances", ex.Message, CDiagnostics.DiagnosticLevel.Error);
					_lastEMSS_Error = ex;
					throw ex;
				}
				if(ci != null)
				{
					ci.InstanceColumnChange += new CInstance.InstanceColumnChangeHandler(instance_InstanceColumnChange);
				}
				_instances[EnterpriseEntity] = ci;
			}
			return ci;
		}

		/// <summary>
		/// Sends each edited instance item to the server as the table changes, logging the column,
		/// proposed value and row, or only the row when the event carries no column arguments.
		/// Failures are rethrown to whatever raised the change.
		/// </summary>
		private void instance_InstanceColumnChange(object sender, CInstanceColumnChangeEventArgs e)
		{
			try
			{
				if(e.DCCArgs != null)
				{
					CDiagnostics.WriteLine("Instance Column Changed", 
                                           String.Format("{0} Value: {1}   Row:{2}",
                                                         e.DCCArgs.Column.ColumnName,
                                                         e.DCCArgs.ProposedValue,
                                                         e.RowNum.ToString()),
                                           CDiagnostics.DiagnosticLevel.Verbose);
				}
				else
				{
					CDiagnostics.WriteLine("Instance Changed", String.Format("Row:{0}",
                                           e.RowNum.ToString()), 
                                           CDiagnostics.DiagnosticLevel.Verbose);
				}
				_lastEMSS_Error = null;
				_EMSS.updateInstanceItem(e.Instance.InstanceData.instanceSchema, e.InstanceItem);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("instance_InstanceColumnChange", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
				throw ex;
			}			
		}

		/// <summary>
		/// Same server update as the column handler, but a failure is reported as false instead of
		/// thrown.
		/// </summary>
		public bool InstanceUpdate(CInstance instance, WmInstanceItem instanceItem)
		{
			bool ret = false;
			try
			{
				CDiagnostics.WriteLine("ModifyInstance Entity", instance.EntityName, CDiagnostics.DiagnosticLevel.Verbose);
				_lastEMSS_Error = null;
				_EMSS.updateInstanceItem(instance.InstanceData.instanceSchema, instanceItem);
				ret = true;
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("ModifyInstance", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
			}			
			return ret;
		}
		#endregion

		#region Misc

		/// <summary>
		/// Finds or creates an entity's node, creating its ancestors first by recursion so a child
		/// is placed under its parent's node. For C with parent B and grandparent A, AddNode(C)
		/// finds nothing and calls AddNode(B), which calls AddNode(A) to add root A; then B goes
		/// under A and C under B. Tag is reset to the entity even for a found node, while icons are
		/// set only on new nodes.
		/// </summary>
		private TreeNode AddNode(CWMEntity Entity, TreeNodeCollection tvNodes)
		{
			TreeNode tn = GetNode(Entity.Name, tvNodes);
			if(tn == null)
			{
				if(Entity.ParentObject == null)
				{
					tn = tvNodes.Add(Entity.Name);
				}
				else
				{
					TreeNode pn = AddNode(Entity.ParentObject, tvNodes);
					tn = pn.Nodes.Add(Entity.Name);
				}
				tn.ImageIndex = Entity.IconIndex;
				tn.SelectedImageIndex = tn.ImageIndex;
			}
			tn.Tag = Entity;
			return tn;
		}
		
		/// <summary>
		/// Depth-first, pre-order search of the whole tree matching node text exactly; the first
		/// match is returned, null if none.
		/// </summary>
		private TreeNode GetNode(string NodeName, TreeNodeCollection tvNodes)
		{
			foreach(TreeNode tn in tvNodes)
			{
				if(tn.Text == NodeName)
				{
					return tn;
				}
				else
				{
					TreeNode tni = GetNode(NodeName, tn.Nodes);
					if(tni != null) 
					{
						return tni;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Modifies the Entity keys of a given set of fields (Should only be on out of them
		/// since there is a trigger to move the others)
		/// </summary>
		/// <param name="fldArray">CWMEnterpriseField[]</param>
		/// <returns>bool</returns>
		public bool ModifyEnterpriseEntityKeys(CWMEnterpriseField[] fldArray)
		{
			// Sends all given fields in one updateEnterpriseFields call, with null entries left
			// null in the array. A server failure is logged and rethrown, so true is the only
			// value returned, and success flags a data refresh.
			WmEnterpriseField[] WMEF = new WmEnterpriseField[fldArray.Length];
			for(int i=0;i<WMEF.Length;i++)
			{
				if(fldArray[i]!= null)WMEF[i] = fldArray[i].WMEF;
			}
			try
			{
				_lastEMSS_Error = null;
				_EMSS.updateEnterpriseFields(WMEF);
			}
			catch(Exception ex)
			{
				CDiagnostics.WriteLine("ModifyEntityKeys", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				_lastEMSS_Error = ex;
				throw ex;
			}
			SetRefresh(Refresh.DATA);
			return true;
		}
		#endregion
	}
}
