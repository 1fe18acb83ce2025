/*
 * Makes a collection property show a localized description in a property grid instead of generic
 * collection text. It finds a resource table and key from globalization attributes on the property
 * or its class, falling back to names built from the class and property. When no text is found, it
 * uses the base collection converter's output.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Globalization; 
using System.Resources; 
using System.Reflection; 
using System.Windows.Forms;

using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	internal class UserListConverter : CollectionConverter
	{
		public UserListConverter()
		{
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if ((destType == typeof(string)) && (value is ArrayList))
			{
				// retrieve resource table
				PropertyDescriptor p = context.PropertyDescriptor;
				string resources = "";
				string key = "";
				string retVal = null;
   
				// Only an exact GlobalizedPropertyAttribute counts, and it supplies both the key
				// prefix and the table.
				foreach (Attribute a in p.Attributes )
				{
					if (a.GetType().Equals(typeof(GlobalizedPropertyAttribute)))
					{
						key = ((GlobalizedPropertyAttribute)a).Name + "ListDescription";
						resources = ((GlobalizedPropertyAttribute)a).Table;
						break;
					}
				}
				if (resources.Length == 0)
				{
					GlobalizedObjectAttribute[] goa = (GlobalizedObjectAttribute[])p.ComponentType.GetCustomAttributes(typeof(GlobalizedObjectAttribute),false);
					if (goa.Length > 0)
						resources = goa[0].Table;
				}
				// Example: CRoleSecurityPrefs.Privileges has no property attribute, so the table
				// comes from the class attribute, IxveMex.syvoVex.Common.Resources.CRole, and the
				// key is PrivilegesListDescription.
				if (resources.Length == 0)
					resources = typeof(Constants).Namespace + ".Resources." + p.ComponentType.Name;
				if (key.Length == 0)
					key = p.Name + "ListDescription";

				ResourceManager rm = new ResourceManager(resources, Assembly.GetAssembly(typeof(Constants)));

				try 
				{
					retVal = rm.GetString(key);
				}
				catch 
				{} // it is OK if we can't find it... we'll just use the ToString
				// GetString gives null for a missing key and the catch covers a missing table;
				// both fall back to the base text.
				if (retVal != null)
					return retVal;
				else
					return base.ConvertTo(context, culture, value, destType).ToString();

			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
