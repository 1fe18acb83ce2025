/*
 * Walks a CWMEnterpriseFieldCollection's inner hash, handing out each key as a string and each
 * value as a CWMEnterpriseField, while MoveNext, Reset and Entry go straight through to the inner
 * enumerator.
 */
using System.Collections; 

namespace IxveMex.syvoVex.Editors_v4
{
	public class CWMEnterpriseFieldCollectionEnumerator : IDictionaryEnumerator
	{
		private IDictionaryEnumerator innerEnumerator;

		internal CWMEnterpriseFieldCollectionEnumerator(CWMEnterpriseFieldCollection enumerable)
		{
			this.innerEnumerator = enumerable.InnerHash.GetEnumerator();
		}

		public string Key
		{
			get 
			{
				// Throws InvalidCastException if a key is not a string.
				return (string)this.innerEnumerator.Key;
			}
		}
		/// <summary>
		/// The untyped interface members return the typed values, so both views of an entry agree.
		/// </summary>
		object IDictionaryEnumerator.Key
		{
			get 
			{
				return this.Key;
			}
		}

		public CWMEnterpriseField Value
		{
			get 
			{
				// Throws InvalidCastException if a non-field value was stored.
				return (CWMEnterpriseField)this.innerEnumerator.Value;
			}
		}
		object IDictionaryEnumerator.Value
		{
			get 
			{
				return this.Value;
			}
		}

		public DictionaryEntry Entry
		{
			get 
			{
				return this.innerEnumerator.Entry;
			}
		}

		#region IEnumerator Members
		public void Reset()
		{
			this.innerEnumerator.Reset();
		}

		public bool MoveNext()
		{
			return this.innerEnumerator.MoveNext();
		}

		/// <summary>
		/// Returns the boxed DictionaryEntry, not the field.
		/// </summary>
		public object Current
		{
			get 
			{
				return this.innerEnumerator.Current;
			}
		}

		#endregion
	}

}
