namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The agents of every data source, keyed by data source name.
	/// </summary>
	public class colDSAgents : CTypedHashtable<CDSAgents>
	{
	}
}
