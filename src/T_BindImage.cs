/*
 * Defines the BindImage table keyed on File_, with a 255-wide Path column. Without hasChanges it
 * has no columns.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for BindImage.
	/// </summary>
	public class T_BindImage : Table
	{
		public T_BindImage(bool hasChanges) : base("BindImage")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("File_", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("Path", typeof(string), 255, false));
				setPrimaryKeys(1);
			}
		}
	}
}
