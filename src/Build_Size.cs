namespace IxtaBex
{
	/// <summary>
	/// Summary description for Build_Size.
	/// </summary>
	public enum Build_Size
	{
		 /// <summary>
		 /// FLOPPY is zero, so an unset BuildSize in BuildProps means FLOPPY.
		 /// </summary>
		 FLOPPY, 
		 CDROM, 
		 NO_LIMIT
	}
}
