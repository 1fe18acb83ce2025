using System.Collections;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Hashtable keyed by name that holds values of one type. It keeps every Hashtable behaviour
	/// the caches rely on: a missing key reads as null, null values may be stored (a null entry
	/// marks "not loaded yet"), Add throws on a duplicate key while the indexer replaces. Only the
	/// string indexer and Add are typed, so callers need no casts.
	/// </summary>
	public class CTypedHashtable<T> : Hashtable where T : class
	{
		#region Constructors

		public CTypedHashtable()
		{
		}

		/// <summary>
		/// For tables that compare their keys in another way, e.g. case-insensitively.
		/// </summary>
		public CTypedHashtable(IHashCodeProvider codeProvider, IComparer comparer) : base(codeProvider, comparer)
		{
		}

		#endregion Constructors

		#region Typed members

		/// <summary>
		/// Null for a key that is not there. A value of another type throws InvalidCastException.
		/// </summary>
		public T this[string key]
		{
			get { return (T)base[key]; }
			set { base[key] = value; }
		}

		/// <summary>
		/// Throws if the key already exists; use the indexer to replace an entry.
		/// </summary>
		public void Add(string key, T value)
		{
			base.Add(key, value);
		}

		#endregion Typed members
	}
}
