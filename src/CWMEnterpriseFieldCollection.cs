/*
 * A string-keyed dictionary of CWMEnterpriseField objects, built over one Hashtable kept in
 * innerHash. Every constructor differs only in how that table is made, and each member forwards to
 * it. The IDictionary and ICloneable members cast object keys to string and values to
 * CWMEnterpriseField, then call the typed members. Enumeration hands the collection itself to
 * CWMEnterpriseFieldCollectionEnumerator. Clone and Synchronized first build an empty collection
 * and then swap in a different table.
 */
using System;
using System.Collections;

namespace IxveMex.syvoVex.Editors_v4
{
    public class CWMEnterpriseFieldCollection : IDictionary, ICloneable {
        protected Hashtable	innerHash;
        public CWMEnterpriseFieldCollection() {
            this.innerHash = new Hashtable();
        }
        
        /// <summary>
        /// Copies the original's entries into a new table, so later adds or removes on either
        /// collection stay separate. The field objects themselves are shared. A null original
        /// throws NullReferenceException.
        /// </summary>
        public CWMEnterpriseFieldCollection(CWMEnterpriseFieldCollection original) {
            this.innerHash = new Hashtable(original.innerHash);
        }
        
        public CWMEnterpriseFieldCollection(IDictionary dictionary) {
            this.innerHash = new Hashtable(dictionary);
        }
        
        public CWMEnterpriseFieldCollection(int capacity) {
            this.innerHash = new Hashtable(capacity);
        }
        
        public CWMEnterpriseFieldCollection(IDictionary dictionary, float loadFactor) {
            this.innerHash = new Hashtable(dictionary, loadFactor);
        }
        
        public CWMEnterpriseFieldCollection(IHashCodeProvider codeProvider, IComparer comparer) {
            this.innerHash = new Hashtable(codeProvider, comparer);
        }
        
        /// <summary>
        /// Hashtable accepts load factors from 0.1 to 1.0.
        /// </summary>
        public CWMEnterpriseFieldCollection(int capacity, float loadFactor) {
            this.innerHash = new Hashtable(capacity, loadFactor);
        }
        
        public CWMEnterpriseFieldCollection(IDictionary dictionary, IHashCodeProvider codeProvider, IComparer comparer) {
            this.innerHash = new Hashtable(dictionary, codeProvider, comparer);
        }
        
        public CWMEnterpriseFieldCollection(int capacity, IHashCodeProvider codeProvider, IComparer comparer) {
            this.innerHash = new Hashtable(capacity, codeProvider, comparer);
        }
        
        public CWMEnterpriseFieldCollection(IDictionary dictionary, float loadFactor, IHashCodeProvider codeProvider, IComparer comparer) {
            this.innerHash = new Hashtable(dictionary, loadFactor, codeProvider, comparer);
        }
        
        public CWMEnterpriseFieldCollection(int capacity, float loadFactor, IHashCodeProvider codeProvider, IComparer comparer) {
            this.innerHash = new Hashtable(capacity, loadFactor, codeProvider, comparer);
        }

        /// <summary>
        /// The typed enumerator lets foreach over the collection work with the field wrapper type
        /// rather than plain objects.
        /// </summary>
        public CWMEnterpriseFieldCollectionEnumerator GetEnumerator() {
            return new CWMEnterpriseFieldCollectionEnumerator(this);
        }
        
        IDictionaryEnumerator IDictionary.GetEnumerator() {
            return new CWMEnterpriseFieldCollectionEnumerator(this);
        }
        
        IEnumerator IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }
        
        public void Remove(string key) {
            this.innerHash.Remove(key);
        }
        
        /// <summary>
        /// These explicit members cast straight to string, so a non-string key throws
        /// InvalidCastException instead of being ignored.
        /// </summary>
        void IDictionary.Remove(object key) {
            this.Remove((string)key);
        }
        
        public bool Contains(string key) {
            return this.innerHash.Contains(key);
        }
        
        bool IDictionary.Contains(object key) {
            return this.Contains((string)key);
        }
        
        public void Clear() {
            this.innerHash.Clear();
        }
        
        /// <summary>
        /// Hashtable.Add throws ArgumentException when the key already exists or is null. To
        /// replace an entry, use the indexer setter instead.
        /// </summary>
        public void Add(string key, CWMEnterpriseField value) {
            this.innerHash.Add(key, value);
        }
        
        void IDictionary.Add(object key, object value) {
            this.Add((string)key, (CWMEnterpriseField)value);
        }
        
        public bool IsReadOnly {
            get {
                return this.innerHash.IsReadOnly;
            }
        }
        /// <summary>
        /// The getter returns null for a missing key rather than throwing. The setter adds the key
        /// when absent and overwrites it otherwise.
        /// </summary>
        public CWMEnterpriseField this[string key] {
            get {
                return ((CWMEnterpriseField)(this.innerHash[key]));
            }
            set {
                this.innerHash[key] = value;
            }
        }
        
        object IDictionary.this[object key] {
            get {
                return this[((string)(key))];
            }
            set {
                // A null value passes the cast and is stored. A value of any other type throws
                // InvalidCastException before the table is touched.
                this[((string)(key))] = ((CWMEnterpriseField)(value));
            }
        }
        
        public ICollection Values {
            get {
                return this.innerHash.Values;
            }
        }
        
        public ICollection Keys {
            get {
                return this.innerHash.Keys;
            }
        }
        
        public bool IsFixedSize {
            get {
                return this.innerHash.IsFixedSize;
            }
        }
        
        public void CopyTo(Array array, int index) {
            this.innerHash.CopyTo(array, index);
        }
        
        public bool IsSynchronized {
            get {
                return this.innerHash.IsSynchronized;
            }
        }
        
        public int Count {
            get {
                return this.innerHash.Count;
            }
        }
        
        public object SyncRoot {
            get {
                return this.innerHash.SyncRoot;
            }
        }
        
        /// <summary>
        /// The clone is shallow. Adds and removes stay separate, but each field object is shared,
        /// so a change made through a field shows in both collections.
        /// </summary>
        public CWMEnterpriseFieldCollection Clone() {
            CWMEnterpriseFieldCollection tc = new CWMEnterpriseFieldCollection();
            tc.innerHash = (Hashtable)this.innerHash.Clone();
            return tc;
        }
        
        object ICloneable.Clone() {
            return this.Clone();
        }
        
        /// <summary>
        /// ContainsKey gives the same result as Contains; both look up the key in the table.
        /// </summary>
        public bool ContainsKey(string key) {
            return this.innerHash.ContainsKey(key);
        }
        
        /// <summary>
        /// ContainsValue scans every entry with Equals, so its cost grows with Count.
        /// </summary>
        public bool ContainsValue(CWMEnterpriseField value) {
            return this.innerHash.ContainsValue(value);
        }
        
        /// <summary>
        /// The returned collection wraps the same table as nonSync, so both see the same entries.
        /// Only calls made through the returned wrapper are serialized by the synchronized table.
        /// </summary>
        public static CWMEnterpriseFieldCollection Synchronized(CWMEnterpriseFieldCollection nonSync) {
            CWMEnterpriseFieldCollection tc = new CWMEnterpriseFieldCollection();
            tc.innerHash = Hashtable.Synchronized(nonSync.innerHash);
            return tc;
        }
        
        /// <summary>
        /// Returns the live table, not a copy, so any change made through it changes this
        /// collection directly.
        /// </summary>
        internal  Hashtable InnerHash {
            get {
                return this.innerHash;
            }
        }
    }
}
