namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The mapping list views of a module version, keyed by module version entity name.
	/// </summary>
	public class ListViewExCollection : CTypedHashtable<IxveMex.UtilityLibrary.WinControls.ListViewEx>
	{
	}
}
