namespace IxtaBex
{
	/// <summary>
	/// Summary description for DrLocator.
	/// </summary>
	public class T_DrLocator : Table
	{
		public T_DrLocator(bool hasChanges) : base("DrLocator")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Signature_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Parent", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Path", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("Depth", typeof(short), -1, false));
				// Parent and Path may be null in a key row, so they are made nullable again after the key is set.
				setPrimaryKeys(3);
				Columns["Parent"].AllowDBNull = true;
				Columns["Path"].AllowDBNull = true;
			}
		}
	}
}
