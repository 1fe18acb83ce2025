namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Enumerator for an <see cref="ICWMMVFieldCollection"/>.
	/// </summary>
	public interface ICWMMVFieldEnumerator
	{
		/// <summary>
		/// Gets the most recent item returned by the
		/// <see cref="MoveNext()"/> method.
		/// </summary>
		CWMMVField Current { get; }

		/// <summary>
		/// Advances to the next item.
		/// </summary>
		/// <returns>True if successful, or false if past the end.</returns>
		bool MoveNext();
		
		/// <summary>
		/// Sets the enumerator to its initial position.
		/// </summary>
		void Reset();
	}
}
