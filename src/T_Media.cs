/*
 * Declares the Media table's six columns when hasChanges is true, keyed on the short DiskId.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for Media.
	/// </summary>
	public class T_Media : Table
	{
		public T_Media(bool hasChanges) : base("Media")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("DiskId", typeof(short), -1, false));
				Columns.Add(new MsiDataColumn("LastSequence", typeof(short), -1, false, false));
				Columns.Add(new MsiDataColumn("DiskPrompt", typeof(string), 64, true));
				Columns.Add(new MsiDataColumn("Cabinet", typeof(string), 255, false));
				Columns.Add(new MsiDataColumn("VolumeLabel", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("Source", typeof(string), 72, false));
				// A single-column key means each DiskId holds one LastSequence, Cabinet and Source
				// entry.
				setPrimaryKeys(1);
			}
		}
	}
}
