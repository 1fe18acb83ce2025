using System.Collections;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Ordered list of module version fields (or UDC fields) on an ArrayList, the shared body of
	/// CWMMVFieldArrayList and CWMMVUDCFieldArrayList. Its public members are the ones the
	/// ICWMMVFieldList and ICWMMVUDCFieldList contracts ask for.
	/// </summary>
	public abstract class CWMMVFieldListBase<T> where T : CWMMVField
	{
		protected ArrayList _list = new ArrayList();

		#region Collection members

		public int Count
		{
			get { return _list.Count; }
		}

		/// <summary>
		/// Always false: the list is not synchronized.
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		/// <summary>
		/// Always null, as the list contracts say.
		/// </summary>
		public object SyncRoot
		{
			get { return null; }
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			_list.CopyTo(array, arrayIndex);
		}

		#endregion Collection members

		#region List members

		public bool IsFixedSize
		{
			get { return false; }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public T this[int index]
		{
			get { return (T)_list[index]; }
			set { _list[index] = value; }
		}

		/// <returns>The index of the new entry.</returns>
		public int Add(T value)
		{
			return _list.Add(value);
		}

		/// <summary>
		/// Appends every field of the other list, in its order.
		/// </summary>
		public void AddRange(CWMMVFieldListBase<T> list)
		{
			_list.AddRange(list._list);
		}

		public void Clear()
		{
			_list.Clear();
		}

		public bool Contains(T value)
		{
			return _list.Contains(value);
		}

		public int IndexOf(T value)
		{
			return _list.IndexOf(value);
		}

		public void Insert(int index, T value)
		{
			_list.Insert(index, value);
		}

		public void Remove(T value)
		{
			_list.Remove(value);
		}

		public void RemoveAt(int index)
		{
			_list.RemoveAt(index);
		}

		#endregion List members

		#region Enumerator

		/// <summary>
		/// Walks the list in order; MoveNext must be called once before Current. It becomes
		/// invalid when the list changes.
		/// </summary>
		protected class ListEnumerator
		{
			private IEnumerator _inner;

			public ListEnumerator(CWMMVFieldListBase<T> list)
			{
				_inner = list._list.GetEnumerator();
			}

			public T Current
			{
				get { return (T)_inner.Current; }
			}

			public bool MoveNext()
			{
				return _inner.MoveNext();
			}

			public void Reset()
			{
				_inner.Reset();
			}
		}

		#endregion Enumerator
	}
}
