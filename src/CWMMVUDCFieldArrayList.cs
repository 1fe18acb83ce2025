namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// UDC fields of module versions (promoted, remote or dependent ones), in the order the
	/// server returned them.
	/// </summary>
	public class CWMMVUDCFieldArrayList : CWMMVFieldListBase<CWMMVUDCField>, ICWMMVUDCFieldList
	{
		public CWMMVUDCFieldArrayList()
		{
		}

		public ICWMMVUDCFieldEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		private class Enumerator : ListEnumerator, ICWMMVUDCFieldEnumerator
		{
			public Enumerator(CWMMVUDCFieldArrayList list) : base(list)
			{
			}
		}
	}
}
