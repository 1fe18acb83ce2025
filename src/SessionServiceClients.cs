using System;
using IxveMex.syvoVex.Editors_v4.WebServices.WmDataSource;
using IxveMex.syvoVex.Common;
using System.Net;

namespace IxveMex.syvoVex.Editors_v4
{
    /// <summary>
    /// Extended sessioned data source client.
    /// </summary>
    public class WmDataSourceSessionService : WebServices.WmDataSource.WmDataSourceSessionService
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public WmDataSourceSessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // The cast assumes the base proxy builds an HttpWebRequest; for any other request type
            // it throws InvalidCastException.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            // The shared helper applies the common HTTP settings so that every service client
            // sends requests configured the same way; without this override the proxy's defaults
            // would be used.
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }

    /// <summary>
    /// Extended LDAP service client. 
    /// </summary>
    public class WmLdapApiSessionService : WebServices.WmLdapApi.WmLdapApiSessionService
    {
        /// <summary>
        /// Basic constructor
        /// </summary>
        public WmLdapApiSessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }
    
    /// <summary>
    /// Extended Enterprise Mapping service client.
    /// </summary>
    public class WmEnterpriseMappingSessionService : WebServices.WmEnterpriseMapping.WmEnterpriseMappingSessionService
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public WmEnterpriseMappingSessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }

    /// <summary> 
    /// Holiday caller webservice.
    /// </summary>
    public class WmHolidaySessionService : WebServices.WmHoliday.WmHolidaySessionService
    {
        /// <summary> 
        /// Basic Constructor
        /// </summary>
        public WmHolidaySessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }

    /// <summary> 
    /// Agent Status caller webservice.
    /// </summary>
    public class WmAgentActivitySessionService : WebServices.WmAgentActivity.WmAgentActivitySessionService
    {
        /// <summary> 
        /// Basic Constructor
        /// </summary>
        public WmAgentActivitySessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }
    
    /// <summary> 
    /// MetaData caller webservice.
    /// </summary>
    public class WmMetaDataSessionService : WebServices.WmMetaData.WmMetaDataSessionService
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public WmMetaDataSessionService()
        {
        }
        
        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }

    /// <summary>
    /// MyProspectPage webservice client.
    /// </summary>
    public class WmMyProspectPageSessionService : WebServices.WmMyProspectPage.WmMyProspectPageSessionService
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public WmMyProspectPageSessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }
    
    /// <summary>
    /// RemoteAutoDownload client.
    /// </summary>
    public class WmRemoteAutoDownloadSessionService : WebServices.WmRemoteAutoDownload.WmRemoteAutoDownloadSessionService
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public WmRemoteAutoDownloadSessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }

    /// <summary>
    /// Service to query the ReportDefinition folder structure.
    /// </summary>
    public class WmReportDefinitionSessionService : WebServices.WmReportDefinition.WmReportDefinitionSessionService
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public WmReportDefinitionSessionService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // Same pattern as the other clients: take the request the proxy builds and pass it
            // through the shared settings.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }


    /// <summary>
    /// Enterprise GroupLevelAccess service client.
    /// </summary>
    public class GroupLevelAccessManagerRemoteService : WebServices.GroupLevelAccess.GroupLevelAccessManagerService
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public GroupLevelAccessManagerRemoteService()
        {
        }

        /// <summary> 
        /// Returns a <see cref="T:System.Net.WebRequest"/> object to be used for the request.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Net.WebRequest"/> object used to make a web request.
        /// </returns>
        /// <param name="uri">The URI to request data of.</param>
        /// <filterpriority>2</filterpriority>
        protected override WebRequest GetWebRequest(Uri uri)
        {
            // This client derives from GroupLevelAccessManagerService rather than a session
            // service, but the request is adjusted the same way.
            HttpWebRequest req = (HttpWebRequest)base.GetWebRequest(uri);
            return WmWebServices.SetHttpRequestSettings(req);
        }
    }
}
