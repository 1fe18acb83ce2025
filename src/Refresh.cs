namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Refresh counts for CBaseServiceAPI.SetRefresh.
	/// </summary>
	public static class Refresh
	{
		/// <summary>
		/// After a change has been written to the server. SetRefresh(1) runs a refresh pass at once
		/// and one more after RefreshPeriod, so the cache picks up what the server made of the
		/// change; it is the count CEServer asks for at Connect.
		/// </summary>
		public const int DATA = 1;
	}
}
