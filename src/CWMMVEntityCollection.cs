/*
 * A string-keyed dictionary of CWMMVEntity over a protected Hashtable, with constructors matching
 * Hashtable's overloads. The explicit IDictionary members cast and forward to the typed ones, so a
 * non-string key or a value of another type throws InvalidCastException.
 * CWMMVEntityCollectionEnumerator walks the same table through InnerHash.
 */
using System; 
using System.Collections; 

namespace IxveMex.syvoVex.Editors_v4
{
	public class CWMMVEntityCollection : IDictionary, ICloneable
	{

		protected Hashtable innerHash;

		public CWMMVEntityCollection()
		{
			this.innerHash = new Hashtable();
		}

		public CWMMVEntityCollection(CWMMVEntityCollection original)
		{
			// The new table uses the default comparer, and its entries reference the original
			// entity objects.
			this.innerHash = new Hashtable(original.innerHash);
		}

		public CWMMVEntityCollection(IDictionary dictionary)
		{
			this.innerHash = new Hashtable(dictionary);
		}

		public CWMMVEntityCollection(int capacity)
		{
			this.innerHash = new Hashtable(capacity);
		}


		public CWMMVEntityCollection(IDictionary dictionary, float loadFactor)
		{
			this.innerHash = new Hashtable(dictionary, loadFactor);
		}

		public CWMMVEntityCollection(IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(codeProvider, comparer);
		}

		/// <summary>
		/// Hashtable accepts load factors from 0.1 to 1.0.
		/// </summary>
		public CWMMVEntityCollection(int capacity, float loadFactor)
		{
			this.innerHash = new Hashtable(capacity, loadFactor);
		}

		public CWMMVEntityCollection(IDictionary dictionary, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(dictionary, codeProvider, comparer);
		}



		public CWMMVEntityCollection(int capacity, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(capacity, codeProvider, comparer);
		}

		public CWMMVEntityCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(dictionary, loadFactor, codeProvider, comparer);
		}

		public CWMMVEntityCollection(int capacity, float loadFactor, IHashCodeProvider codeProvider, IComparer comparer)
		{
			this.innerHash = new Hashtable(capacity, loadFactor, codeProvider, comparer);
		}
		

		public CWMMVEntityCollectionEnumerator GetEnumerator()
		{
			return new CWMMVEntityCollectionEnumerator(this);
		}

		IDictionaryEnumerator IDictionary.GetEnumerator()
		{
			return new CWMMVEntityCollectionEnumerator(this);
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

		public void Add(string key, IxveMex.syvoVex.Editors_v4.CWMMVEntity value)
		{
			// A duplicate key throws ArgumentException; use the indexer to replace an entry.
			innerHash.Add(key, value);
		}

		void IDictionary.Add(object key, object value)
		{
			this.Add((string)key, (CWMMVEntity)value);
		}

		public bool IsReadOnly
		{
			get
			{
				return innerHash.IsReadOnly;
			}
		}


		public CWMMVEntity this[string key]
		{
			get
			{
				// A missing key yields null.
				return (CWMMVEntity)innerHash[key];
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
				this[(string)key] = (CWMMVEntity)value;
			}
		}


		public ICollection Values
		{
			get
			{
				// Keys and Values are untyped live views of the table.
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


		public CWMMVEntityCollection Clone()
		{
			CWMMVEntityCollection clone = new CWMMVEntityCollection();
			// Only the table is copied, not the entities it references.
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

		public bool ContainsValue(IxveMex.syvoVex.Editors_v4.CWMMVEntity value)
		{
			// Linear scan comparing with Equals.
			return innerHash.ContainsValue(value);
		}

		public static CWMMVEntityCollection Synchronized(CWMMVEntityCollection nonSync)
		{
			CWMMVEntityCollection sync = new CWMMVEntityCollection();
			// Both collections share one table, so changes through either are visible in both;
			// enumeration still needs a lock on SyncRoot.
			sync.innerHash = Hashtable.Synchronized(nonSync.innerHash);
			return sync;
		}

		// this is for use by the enumerator
		internal Hashtable InnerHash
		{
			// Lets the enumerator reach the table directly.
			get { return this.innerHash; }
		}

	}
}
