namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Write-accessible <see cref="CWMMVField"/> collection.
	/// </summary>
	public interface ICWMMVFieldList : ICWMMVFieldCollection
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
		/// Value of the <see cref="CWMMVField"/> at the specified index.
		/// </summary>
		CWMMVField this[int index] { get; set; }
		
		/// <summary>
		/// Value of the first <see cref="CWMMVField"/> having the specified name,
		/// comparing IgnoreCase, or null if there is no match.
		/// Setting to null deletes the field at the index.
		/// </summary>
		CWMMVField this[string fieldName] { get; set; }
		
		/// <summary>
		/// Adds a field.
		/// </summary>
		/// <returns>The index of the new entry.</returns>
		int Add(CWMMVField value);
		
		/// <summary>
		/// Removes all objects from this list.
		/// </summary>
		void Clear();

		/// <summary>
		/// Determines whether this contains a specific value.
		/// </summary>
		bool Contains(CWMMVField value);
		
		/// <summary>
		/// Determines the index of a specific item in this list.
		/// </summary>
		int IndexOf(CWMMVField value);
		
		/// <summary>
		/// Inserts an item into this list at a specified index.
		/// </summary>
		void Insert(int index, CWMMVField value);
		
		/// <summary>
		/// Removes the first occurrence of an object from this list.
		/// </summary>
		void Remove(CWMMVField value);
		
		/// <summary>
		/// Removes this item at the specified index. 
		/// </summary>
		void RemoveAt(int index);
	}
}
