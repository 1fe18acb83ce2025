// Stand-in for the product's enterprise server (not the real server): the in-memory store of the
// stand-in. Each web service keeps its state in a section class of its own (a public class with a
// parameterless constructor and public fields), read from the child element of the seed's root
// that bears the section's class name, so that same-named proxy types of different services
// never meet in one XmlSerializer.
using System;
using System.Collections;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;

namespace StubServer
{
	/// <summary>
	/// The stand-in server's state, loaded once from the seed file.
	/// </summary>
	public sealed class Store
	{
		private static XmlDocument _seed = new XmlDocument();
		private static Hashtable _sections = new Hashtable();

		/// <summary>
		/// Loads the seed file; sections are read from it when first asked for.
		/// </summary>
		public static void Load(string seedPath)
		{
			lock (_sections)
			{
				_seed = new XmlDocument();
				_seed.Load(seedPath);
				_sections.Clear();
			}
		}

		/// <summary>
		/// The state section of type T: the seed's element named after T, or a new empty T.
		/// Callers lock the returned object while they read or change it.
		/// </summary>
		public static T Section<T>() where T : class, new()
		{
			lock (_sections)
			{
				T section = _sections[typeof(T)] as T;
				if (section == null)
				{
					XmlNode node = _seed.DocumentElement == null ? null : _seed.DocumentElement.SelectSingleNode(typeof(T).Name);
					if (node == null)
						section = new T();
					else
						using (XmlNodeReader reader = new XmlNodeReader(node))
							section = (T)new XmlSerializer(typeof(T)).Deserialize(reader);
					_sections[typeof(T)] = section;
				}
				return section;
			}
		}

		/// <summary>
		/// Answers the call with a SOAP fault whose faultstring is "key: text"; the client's
		/// Constants helpers read the key back from it.
		/// </summary>
		public static Exception Fault(string key, string text)
		{
			return new SoapException(key + ": " + text, SoapException.ServerFaultCode);
		}
	}
}
