namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The enterprise fields of each entity, keyed by entity name; a null entry means the fields are not loaded yet.
	/// </summary>
	public class CWMEnterpriseFieldCollectionCollection : CTypedHashtable<CWMEnterpriseFieldCollection>
	{
	}
}
