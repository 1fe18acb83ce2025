using System;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The fields of one module version entity, in the order the server returned them.
	/// </summary>
	public class CWMMVFieldArrayList : CWMMVFieldListBase<CWMMVField>, ICWMMVFieldList
	{
		public CWMMVFieldArrayList()
		{
		}

		/// <summary>
		/// The first field with this name, compared case-insensitively; null if there is none.
		/// Setting replaces that field, or adds the value when no field has the name; setting null
		/// removes the field.
		/// </summary>
		public CWMMVField this[string fieldName]
		{
			get
			{
				int index = IndexOfName(fieldName);
				return (index < 0) ? null : this[index];
			}
			set
			{
				int index = IndexOfName(fieldName);
				if (value == null)
				{
					if (index >= 0)
					{
						RemoveAt(index);
					}
				}
				else if (index >= 0)
				{
					this[index] = value;
				}
				else
				{
					Add(value);
				}
			}
		}

		private int IndexOfName(string fieldName)
		{
			for (int i = 0; i < Count; i++)
			{
				if (String.Compare(this[i].Name, fieldName, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		public ICWMMVFieldEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		private class Enumerator : ListEnumerator, ICWMMVFieldEnumerator
		{
			public Enumerator(CWMMVFieldArrayList list) : base(list)
			{
			}
		}
	}
}
