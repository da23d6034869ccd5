namespace IxtaBex
{
    /// <summary>
    /// Summary description for ESort.
    /// </summary>
	public enum ESort
	{
		/// <summary>
		/// ByName is zero and is the default sort when none is set.
		/// </summary>
		ByName,
		ByType,
		BySize,
		ByDate
	}
}
