namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// An ordered <see cref="CWMMVField"/> collection.
	/// </summary>
	public interface ICWMMVFieldCollection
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
		/// Gets an object that can be used to synchronize access to this collection.
		/// </summary>
		/// <value>Always returns null.</value>
		object SyncRoot { get; }
		
		/// <summary>
		/// Copies all items to an array, starting at a particular array index.
		/// </summary>
        void CopyTo(CWMMVField[] array, int arrayIndex);

		
		/// <summary>
		/// Returns an enumerator which iterates through this collection.
		/// </summary>
		/// <remarks>The enumerator does not actually start at the beginning.  You must
		/// we must invoke <see cref="ICWMMVFieldEnumerator.MoveNext()"/> once first before
		/// accessing <see cref="ICWMMVFieldEnumerator.Current"/>.</remarks>
		ICWMMVFieldEnumerator GetEnumerator();
	}
}
