using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// A data object that wraps one proxy value and is written to the export file as that value's
	/// element (the element name is the proxy class name) and read back from it.
	/// </summary>
	public abstract class CSerializableDataAPI : CBaseDataAPI
	{
		/// <summary>
		/// One serializer for each wrapped type, shared by all instances and built on first use,
		/// as building one is costly.
		/// </summary>
		private static Hashtable _serializers = new Hashtable();

		/// <summary>
		/// The type of the wrapped proxy value; its class name is the element name.
		/// </summary>
		protected abstract Type XmlType
		{
			get;
		}

		/// <summary>
		/// The wrapped proxy value.
		/// </summary>
		protected abstract object XmlData
		{
			get;
			set;
		}

		private XmlSerializer Serializer()
		{
			lock (_serializers)
			{
				XmlSerializer serializer = (XmlSerializer)_serializers[XmlType];
				if (serializer == null)
				{
					serializer = new XmlSerializer(XmlType);
					_serializers[XmlType] = serializer;
				}
				return serializer;
			}
		}

		/// <summary>
		/// Writes the wrapped value as one element. Failures are logged and rethrown, so the caller
		/// learns that the writer may hold partial XML.
		/// </summary>
		public void Serialize(XmlTextWriter writer)
		{
			try
			{
				Serializer().Serialize(writer, XmlData);
			}
			catch (Exception ex)
			{
				CDiagnostics.WriteLine(_className + ".Serialize", ex.Message, CDiagnostics.DiagnosticLevel.Error);
				throw;
			}
		}

		/// <summary>
		/// Reads the element the reader stands on into a new wrapped value and leaves the reader on
		/// the node after it. The element is taken out whole before it is read, so the reader is
		/// past it even when it does not hold a valid value (which throws): the import loops go on
		/// with the next element.
		/// </summary>
		public void Deserialize(XmlTextReader reader)
		{
			string xml = reader.ReadOuterXml();
			XmlData = Serializer().Deserialize(new StringReader(xml));
		}
	}
}
