namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The entity mappings of one module version group, keyed by enterprise entity name; a null entry is a placeholder for an entity without a mapping.
	/// </summary>
	public class CWmEntityMappingCollection : CTypedHashtable<CWmEntityMapping>
	{
	}
}
