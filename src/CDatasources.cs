using System.Collections;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Data sources keyed by data source name. The keys are compared the way the given provider
	/// and comparer say; the callers make it case-insensitive.
	/// </summary>
	public class CDatasources : CTypedHashtable<CDatasource>
	{
		public CDatasources(IHashCodeProvider codeProvider, IComparer comparer) : base(codeProvider, comparer)
		{
		}
	}
}
