namespace IxtaBex
{
    /// <summary>
    /// Summary description for DataGridError_Add.
    /// </summary>
	public delegate void DataGridError_Add(string a, string b, string c);
}
