namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The field mappings of one enterprise entity, keyed by enterprise field name; a null entry is a placeholder for a field without a mapping.
	/// </summary>
	public class CWmFieldMappingCollection : CTypedHashtable<CWmFieldMapping>
	{
	}
}
