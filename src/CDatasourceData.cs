using System;
using System.Collections;

using IxveMex.syvoVex.Common;

using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Client for the data source web service with a cache of the data sources, keyed by name
	/// case-insensitively. "Global" operations work on the data source records the whole system
	/// shares (the directory); "local" ones on the data sources configured on this enterprise
	/// server, whose records carry configuredOnEnterpriseServer.
	/// </summary>
	public class CDatasourceData : CBaseServiceAPI
	{
		#region Attributes
		WmDataSourceSessionService _DSSS;

		private CDatasources _datasources = new CDatasources(new CaseInsensitiveHashCodeProvider(), new CaseInsensitiveComparer());
		#endregion

		#region Constructors
		public CDatasourceData(CEServer Server) : base(Server)
		{
			_className = this.GetType().Name;

			_DSSS = new WmDataSourceSessionService();
			_DSSS.Url = _server.DatasourceServiceURL;
			// 900000 ms is a 15-minute timeout for each call.
			_DSSS.Timeout = 900000;
			_DSSS.Credentials = _server.NetworkCredentials;
			_DSSS.PreAuthenticate = true;
		}
		#endregion Constructors

		#region Methods

		/// <summary>
		/// Each pass reloads the cache; CheckRefreshState then either sleeps or clears
		/// _autoRefresh to end the loop.
		/// </summary>
		protected override void RefreshCache()
		{
			while (_autoRefresh)
			{
				SetDatasources();

				CheckRefreshState();
			}
		}

		public override void ClearCache()
		{
			lock (_datasources.SyncRoot)
			{
				_datasources.Clear();
			}

			OnDataCacheReset();
		}

		#region Datasources

		/// <summary>
		/// Loads from the server only while the cache is empty. After that it returns the cache,
		/// which the refresh thread, GetDatasources and the calls below keep current.
		/// </summary>
		public CDatasources Datasources
		{
			get
			{
				if (_datasources.Count == 0)
				{
					SetDatasources();
				}

				return _datasources;
			}
		}

		/// <summary>
		/// Reloads the cache from the server and returns it. A failure is kept in
		/// LastServerCallError and leaves the cache as it was.
		/// </summary>
		public CDatasources GetDatasources()
		{
			SetDatasources();

			return _datasources;
		}

		/// <summary>
		/// Merges the server list into the cache without replacing entries, so references held by
		/// the UI stay valid: every entry is marked for purging, the ones the server still has are
		/// updated (unless under EditLock) and unmarked, new ones are added, and what stays marked
		/// is removed.
		/// </summary>
		private void SetDatasources()
		{
			try
			{
				_lastEMSS_Error = null;
				WmDataSourceValue[] wmDSVs = _DSSS.getAllDataSources();

				lock (_datasources.SyncRoot)
				{
					// mark all entries for purging
					foreach (CDatasource ds in _datasources.Values)
					{
						ds.Purge = true;
					}

					//add any new data sources, or update the existing ones
					for (int i = 0; i < wmDSVs.Length; i++)
					{
						CDatasource ds = _datasources[wmDSVs[i].name];

						if (ds != null)
						{
							if (!ds.EditLock)        // not being edited
							{
								ds.WmDSV = wmDSVs[i];
							}
							ds.Purge = false;
						}
						else
						{
							ds = new CDatasource(wmDSVs[i]);
							ds.Purge = false;
							_datasources.Add(ds.Name, ds);
						}
					}

					// remove any entries still marked for purging; they are collected first
					// because the table cannot change while it is being enumerated.
					ArrayList ar = new ArrayList();

					foreach (CDatasource ds in _datasources.Values)
					{
						if (ds.Purge)
						{
							ar.Add(ds);
						}
					}

					foreach (CDatasource ds in ar)
					{
						_datasources.Remove(ds.Name);
					}
				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine
					("SetDatasources", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Puts the server's answer for one data source into the cache: the entry of that name
		/// takes the new value, or a new entry is added.
		/// </summary>
		private void CacheDatasource(WmDataSourceValue wmDSV)
		{
			lock (_datasources.SyncRoot)
			{
				CDatasource ds = _datasources[wmDSV.name];

				if (ds != null)
				{
					ds.WmDSV = wmDSV;
				}
				else
				{
					_datasources.Add(wmDSV.name, new CDatasource(wmDSV));
				}
			}
		}

		/// <summary>
		/// A data source operation that answers with the data source as the server now has it.
		/// </summary>
		private delegate WmDataSourceValue DatasourceCall(WmDataSourceValue wmDSV);

		/// <summary>
		/// Runs one data source operation and caches the answer. Failures are recorded in
		/// LastServerCallError and not thrown.
		/// </summary>
		private void CallAndCache(string source, DatasourceCall call, WmDataSourceValue wmDSV, string messageKey)
		{
			_lastEMSS_Error = null;

			try
			{
				CacheDatasource(call(wmDSV));

				CDiagnostics.WriteLine
					(source, string.Format(Messages.GetString(_className, messageKey), wmDSV.name), CDiagnostics.DiagnosticLevel.Event);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine
					(source, ex.Message, CDiagnostics.DiagnosticLevel.Errors);
				_lastEMSS_Error = ex;
			}
		}

		/// <summary>
		/// Creates the data source record for the whole system (createDataSourceGlobal) and caches
		/// what the server made of it, so Datasources[name] finds it at once.
		/// </summary>
		public void CreateDatasourceGlobal(WmDataSourceValue wmDSV)
		{
			CallAndCache("CreateDatasourceGlobal", new DatasourceCall(_DSSS.createDataSourceGlobal), wmDSV, "DatasourceCreated");
		}

		/// <summary>
		/// Configures a data source the system already knows on this enterprise server
		/// (createDataSourceLocal), with the connection settings the given object carries, and
		/// caches the answer, which the server marks configuredOnEnterpriseServer.
		/// </summary>
		public void AddDatasourceToEnterprise(CDatasource datasource)
		{
			CallAndCache("AddDatasourceToEnterprise", new DatasourceCall(_DSSS.createDataSourceLocal), datasource.WmDSV, "DatasourceConfigured");
		}

		/// <summary>
		/// Sends the whole WmDSV of a data source configured on this enterprise server
		/// (updateDataSourceLocal) and caches the answer.
		/// </summary>
		public void ModifyDatasourceLocal(CDatasource datasource)
		{
			CallAndCache("ModifyDatasourceLocal", new DatasourceCall(_DSSS.updateDataSourceLocal), datasource.WmDSV, "DatasourceModified");
		}

		/// <summary>
		/// Sends the whole WmDSV as the system-wide record of the data source
		/// (updateDataSourceGlobal) and caches the answer.
		/// </summary>
		public void ModifyDatasourceGlobal(CDatasource datasource)
		{
			CallAndCache("ModifyDatasourceGlobal", new DatasourceCall(_DSSS.updateDataSourceGlobal), datasource.WmDSV, "DatasourceModified");
		}

		/// <summary>
		/// The data sources configured on this enterprise server (getAllDataSourcesLocal), as new
		/// objects apart from the cache; empty when the call fails (see LastServerCallError).
		/// </summary>
		public ArrayList GetDatasourcesLocal()
		{
			ArrayList list = new ArrayList();
			_lastEMSS_Error = null;

			try
			{
				foreach (WmDataSourceValue wmDSV in _DSSS.getAllDataSourcesLocal())
				{
					list.Add(new CDatasource(wmDSV));
				}
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine
					("GetDatasourcesLocal", ex.Message, CDiagnostics.DiagnosticLevel.Errors);
				_lastEMSS_Error = ex;
			}

			return list;
		}

		/// <summary>
		/// The system-wide record of one data source (getDataSourceGlobal), apart from the cache;
		/// null when the call fails (see LastServerCallError).
		/// </summary>
		public CDatasource GetDatasourceGlobal(string name)
		{
			return GetDatasource("GetDatasourceGlobal", new DatasourceGet(_DSSS.getDataSourceGlobal), name);
		}

		/// <summary>
		/// One data source as configured on this enterprise server (getDataSourceLocal), apart from
		/// the cache; null when the call fails (see LastServerCallError).
		/// </summary>
		public CDatasource GetDatasourceLocal(string name)
		{
			return GetDatasource("GetDatasourceLocal", new DatasourceGet(_DSSS.getDataSourceLocal), name);
		}

		private delegate WmDataSourceValue DatasourceGet(WmDataSourcePk pk);

		private CDatasource GetDatasource(string source, DatasourceGet get, string name)
		{
			CDatasource datasource = null;
			_lastEMSS_Error = null;

			try
			{
				datasource = new CDatasource(get(Pk(name)));
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine
					(source, ex.Message, CDiagnostics.DiagnosticLevel.Errors);
				_lastEMSS_Error = ex;
			}

			return datasource;
		}

		/// <summary>
		/// Deletes the data source from the whole system (deleteDataSourceGlobal) and drops it from
		/// the cache. Failures are recorded in LastServerCallError and not thrown.
		/// </summary>
		public void DeleteDatasourceGlobal(CDatasource datasource)
		{
			if (Delete("DeleteDatasourceGlobal", new DatasourceDelete(_DSSS.deleteDataSourceGlobal), datasource.Name))
			{
				lock (_datasources.SyncRoot)
				{
					_datasources.Remove(datasource.Name);
				}
			}
		}

		/// <summary>
		/// Deletes the data source's configuration on this enterprise server
		/// (deleteDataSourceLocal). What that leaves of the record is the server's to say, so a
		/// refresh is asked for instead of changing the cached entry. Failures are recorded in
		/// LastServerCallError and not thrown.
		/// </summary>
		public void DeleteDatasourceLocal(CDatasource datasource)
		{
			if (Delete("DeleteDatasourceLocal", new DatasourceDelete(_DSSS.deleteDataSourceLocal), datasource.Name))
			{
				SetRefresh(Refresh.DATA);
			}
		}

		private delegate void DatasourceDelete(WmDataSourcePk pk);

		/// <returns>true when the server carried out the delete</returns>
		private bool Delete(string source, DatasourceDelete delete, string name)
		{
			_lastEMSS_Error = null;

			try
			{
				delete(Pk(name));

				CDiagnostics.WriteLine
					(source, string.Format(Messages.GetString(_className, "DatasourceDeleted"), name), CDiagnostics.DiagnosticLevel.Event);
				return true;
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine
					(source, ex.Message, CDiagnostics.DiagnosticLevel.Errors);
				_lastEMSS_Error = ex;
				return false;
			}
		}

		private static WmDataSourcePk Pk(string name)
		{
			WmDataSourcePk pk = new WmDataSourcePk();
			pk.name = name;
			return pk;
		}

		#endregion Datasources

		#endregion Methods
	}
}
