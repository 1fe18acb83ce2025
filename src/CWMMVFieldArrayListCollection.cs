namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The fields of each module version entity, keyed by entity name; a null entry means they are not loaded yet.
	/// </summary>
	public class CWMMVFieldArrayListCollection : CTypedHashtable<CWMMVFieldArrayList>
	{
	}
}
