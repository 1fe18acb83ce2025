/*
 * A string-keyed dictionary of CWMEnterpriseEntity built over a protected Hashtable, with
 * constructors matching Hashtable's overloads. The explicit IDictionary members cast and forward
 * to the typed members, so a non-string key or a wrong value type throws InvalidCastException, and
 * a null key reaches the Hashtable, which rejects it. Enumeration goes through
 * CWMEnterpriseEntityCollectionEnumerator, which reads the table through InnerHash.
 */
using System; 
using System.Collections; 

namespace IxveMex.syvoVex.Editors_v4
{
	public class CWMEnterpriseEntityCollection : IDictionary, ICloneable
	{

		protected Hashtable innerHash;

		public CWMEnterpriseEntityCollection()
		{
			this.innerHash = new Hashtable();
		}

		public CWMEnterpriseEntityCollection(CWMEnterpriseEntityCollection original)
		{
			// Copies the entries into a new table that uses the default comparer; both collections
			// reference the same entity objects.
			this.innerHash = new Hashtable(original.innerHash);
		}

		public CWMEnterpriseEntityCollection(IDictionary dictionary)
		{
			this.innerHash = new Hashtable(dictionary);
		}

		public CWMEnterpriseEntityCollection(int capacity)
		{
			this.innerHash = new Hashtable(capacity);
		}


		public CWMEnterpriseEntityCollection(IDictionary dictionary, float loadFactor)
		{
			this.innerHash = new Hashtable(dictionary, loadFactor);
		}

		public CWMEnterpriseEntityCollection(IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(codeProvider, comparer);
		}

		/// <summary>
		/// Hashtable accepts load factors from 0.1 to 1.0.
		/// </summary>
		public CWMEnterpriseEntityCollection(int capacity, float loadFactor)
		{
			this.innerHash = new Hashtable(capacity, loadFactor);
		}

		public CWMEnterpriseEntityCollection(IDictionary dictionary, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(dictionary, codeProvider, comparer);
		}



		public CWMEnterpriseEntityCollection(int capacity, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(capacity, codeProvider, comparer);
		}

		public CWMEnterpriseEntityCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(dictionary, loadFactor, codeProvider, comparer);
		}

		public CWMEnterpriseEntityCollection(int capacity, float loadFactor, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(capacity, loadFactor, codeProvider, comparer);
		}
		

		public CWMEnterpriseEntityCollectionEnumerator GetEnumerator()
		{
			return new CWMEnterpriseEntityCollectionEnumerator(this);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return new CWMEnterpriseEntityCollectionEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		public void Remove(string key)
		{
			innerHash.Remove(key);
		}

		void IDictionary.Remove(object key)
		{
			this.Remove((string)key);
		}

		public bool Contains(string key)
		{
			// Same test as ContainsKey.
			return innerHash.Contains(key);
		}

		bool IDictionary.Contains(object key)
		{
			return this.Contains((string)key);
		}

		public void Clear()
		{
			innerHash.Clear();
		}

		public void Add(string key, IxveMex.syvoVex.Editors_v4.CWMEnterpriseEntity value)
		{
			// Add throws ArgumentException on a duplicate key, whereas the indexer setter replaces
			// the entry.
			innerHash.Add(key, value);
		}

		void IDictionary.Add(object key, object value)
		{
			this.Add((string)key, (CWMEnterpriseEntity)value);
		}

		public bool IsReadOnly
		{
			get
			{
				return innerHash.IsReadOnly;
			}
		}


		public CWMEnterpriseEntity this[string key]
		{
			get
			{
				// A missing key yields null rather than an exception.
				return (CWMEnterpriseEntity)innerHash[key];
			}
			set
			{
				innerHash[key] = value;
			}
		}

		object IDictionary.this[object key]
		{
			get
			{
				return this[(string)key];
			}
			set
			{
				this[(string)key] = (CWMEnterpriseEntity)value;
			}
		}


		public ICollection Values
		{
			get
			{
				// Keys and Values are untyped live views of the table, not copies.
				return innerHash.Values;
			}
		}

		public ICollection Keys
		{
			get
			{
				return innerHash.Keys;
			}
		}


		public bool IsFixedSize
		{
			get
			{
				return innerHash.IsFixedSize;
			}
		}

		public void CopyTo(Array array, int index)
		{
			innerHash.CopyTo(array, index);
		}


		public bool IsSynchronized
		{
			get
			{
				return innerHash.IsSynchronized;
			}
		}

		public int Count
		{
			get
			{
				return innerHash.Count;
			}
		}

		public object SyncRoot
		{
			get
			{
				return innerHash.SyncRoot;
			}
		}


		public CWMEnterpriseEntityCollection Clone()
		{
			CWMEnterpriseEntityCollection clone = new CWMEnterpriseEntityCollection();
			// Shallow copy: the new table holds the same entity references, so editing an entity
			// through either collection shows in both.
			clone.innerHash = (Hashtable)innerHash.Clone();
			return clone;
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		public bool ContainsKey(string key)
		{
			return innerHash.ContainsKey(key);
		}

		public bool ContainsValue(IxveMex.syvoVex.Editors_v4.CWMEnterpriseEntity value)
		{
			// Scans every value using Equals.
			return innerHash.ContainsValue(value);
		}

		public static CWMEnterpriseEntityCollection Synchronized(CWMEnterpriseEntityCollection nonSync)
		{
			CWMEnterpriseEntityCollection sync = new CWMEnterpriseEntityCollection();
			// The wrapper shares the same table, so entries added through either collection appear
			// in both; enumeration still needs a lock on SyncRoot.
			sync.innerHash = Hashtable.Synchronized(nonSync.innerHash);
			return sync;
		}

		// this is for use by the enumerator
		internal Hashtable InnerHash
		{
			// Gives the enumerator direct access to the table.
			get { return this.innerHash; }
		}

	}
}
