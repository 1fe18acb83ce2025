namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Module versions keyed by their module-version-group name (CModuleVersion.MVGName).
	/// </summary>
	public class CModuleVersionCollection : CTypedHashtable<CModuleVersion>
	{
	}
}
