namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// The agents of one data source, keyed by agent name.
	/// </summary>
	public class CDSAgents : CTypedHashtable<CDSAgent>
	{
	}
}
