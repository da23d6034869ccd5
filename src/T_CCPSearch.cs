namespace IxtaBex
{
	/// <summary>
	/// Summary description for CCPSearch.
	/// </summary>
	public class T_CCPSearch : Table
	{
		public T_CCPSearch(bool hasChanges) : base("CCPSearch")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Signature_", typeof(string), 72, false));
				setPrimaryKeys(1);
			}
		}
	}
}
