namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Write-accessible <see cref="CWMMVUDCField"/> collection.
	/// </summary>
	public interface ICWMMVUDCFieldList : ICWMMVUDCFieldCollection
	{
		/// <summary>
		/// Gets a value indicating whether there is a fixed size.
		/// </summary>
		/// <value>Always returns false.</value>
		bool IsFixedSize { get; }
		
		/// <summary>
		/// Gets a value indicating whether this list is read-only.
		/// </summary>
		/// <value>Always returns false.</value>
		bool IsReadOnly { get; }
		
		/// <summary>
		/// Value of the <see cref="CWMMVUDCField"/> at the specified index.
		/// </summary>
		CWMMVUDCField this[int index] { get; set; }
		
		/// <summary>
		/// Adds a field.
		/// </summary>
		/// <returns>The index of the new entry.</returns>
		int Add(CWMMVUDCField value);
		
		/// <summary>
		/// Removes all objects from this list.
		/// </summary>
		void Clear();

		/// <summary>
		/// Determines whether this contains a specific value.
		/// </summary>
		bool Contains(CWMMVUDCField value);
		
		/// <summary>
		/// Determines the index of a specific item in this list.
		/// </summary>
		int IndexOf(CWMMVUDCField value);
		
		/// <summary>
		/// Inserts an item into this list at a specified index.
		/// </summary>
		void Insert(int index, CWMMVUDCField value);
		
		/// <summary>
		/// Removes the first occurrence of an object from this list.
		/// </summary>
		void Remove(CWMMVUDCField value);
		
		/// <summary>
		/// Removes this item at the specified index. 
		/// </summary>
		void RemoveAt(int index);
	}
}
