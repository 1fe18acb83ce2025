namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// An ordered <see cref="CWMMVUDCField"/> collection.
	/// </summary>
	public interface ICWMMVUDCFieldCollection
	{
		/// <summary>
		/// Gets the number of items in this collection.
		/// </summary>
		/// <value>An integer greater than or equal to zero.</value>
		int Count { get; }
		
		/// <summary>
		/// Gets a value indicating whether access to this collection
		/// is synchronized.
		/// </summary>
		/// <value>Always returns false.</value>
		bool IsSynchronized { get; }
		
		/// <summary>
		/// Gets an object that can be used to synchronize sharing of this collection.
		/// </summary>
		/// <value>Always returns null.</value>
		object SyncRoot { get; }
		
		/// <summary>
		/// Copies all items to an array, starting at a particular array index.
		/// </summary>
        void CopyTo(CWMMVUDCField[] array, int arrayIndex);

		/// <summary>
		/// Returns an enumerator which iterates through this collection.
		/// </summary>
		/// <remarks>The enumerator does not actually start at the beginning.  We must
		/// invoke <see cref="IxveMex.syvoVex.Editors_v4.ICWMMVUDCFieldEnumerator.MoveNext()"/> once first before
		/// accessing <see cref="IxveMex.syvoVex.Editors_v4.ICWMMVUDCFieldEnumerator.Current"/>.</remarks>
		ICWMMVUDCFieldEnumerator GetEnumerator();
	}
}
