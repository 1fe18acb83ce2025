// Stand-in for the product's enterprise server (not the real server): the "My Prospect" pages
// service - all the pages as one XML text for export and import. Its state
// is PageState, read from the seed's <PageState> element.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using IxveMex.syvoVex.Editors_v4.WebServices.WmMyProspectPage;

namespace StubServer
{
	/// <summary>
	/// The prospect pages service's section of the store. A page is known by its path and name.
	/// </summary>
	public class PageState
	{
		public List<Page> pages = new List<Page>();
	}

	/// <summary>
	/// The service at /axis/services/WmMyProspectPage. The XML text of exportPages and importPages
	/// is a page list as XmlSerializer writes Page[] (&lt;ArrayOfPage&gt;), the form the client's
	/// transfer also writes.
	/// </summary>
	[WebService(Namespace = WmMyProspectPage.Ns)]
	[SoapRpcService(RoutingStyle = SoapServiceRoutingStyle.RequestElement)]
	public class WmMyProspectPage : WebService
	{
		public const string Ns = "http://soap.ixvemex.com/service/myprospectpage";

		private static XmlSerializer _serializer = new XmlSerializer(typeof(Page[]));

		/// <summary>
		/// All pages as one XML text, without an XML declaration so it can be embedded.
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		[return: SoapElement("exportPagesReturn")]
		public string exportPages()
		{
			PageState state = Store.Section<PageState>();
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
			namespaces.Add("", "");
			StringWriter text = new StringWriter();
			lock (state)
			{
				using (XmlWriter writer = XmlWriter.Create(text, settings))
					_serializer.Serialize(writer, state.pages.ToArray(), namespaces);
			}
			return text.ToString();
		}

		/// <summary>
		/// Adds the pages of an XML text as exportPages writes it (all or none).
		/// </summary>
		[WebMethod]
		[SoapRpcMethod("", RequestNamespace = Ns, ResponseNamespace = Ns)]
		public void importPages(string in0)
		{
			Page[] pages;
			try
			{
				pages = (Page[])_serializer.Deserialize(new StringReader(in0 ?? ""));
			}
			catch (InvalidOperationException e)
			{
				throw Store.Fault("InvalidValue", "The text is not a page list: " + (e.InnerException ?? e).Message);
			}
			PageState state = Store.Section<PageState>();
			lock (state)
			{
				List<Page> added = new List<Page>();
				foreach (Page p in pages ?? new Page[0])
				{
					if (p.name == null || p.name.Trim().Length == 0)
						throw Store.Fault("InvalidValue", "Page name must not be blank.");
					if (state.pages.Concat(added).Any(x => x.path == p.path && x.name == p.name))
						throw Store.Fault("DuplicateObject", "Page " + p.path + "/" + p.name + " already exists.");
					added.Add(p);
				}
				state.pages.AddRange(added);
			}
		}
	}
}
