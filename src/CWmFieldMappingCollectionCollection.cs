namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The field mappings of one module version group, keyed by enterprise entity name; a null entry means they are not loaded yet.
	/// </summary>
	public class CWmFieldMappingCollectionCollection : CTypedHashtable<CWmFieldMappingCollection>
	{
	}
}
