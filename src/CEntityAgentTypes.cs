namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Agent types keyed by agent type name.
	/// </summary>
	public class CEntityAgentTypes : CTypedHashtable<CEntityAgentType>
	{
	}
}
