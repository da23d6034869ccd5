namespace IxtaBex
{
    /// <summary>
    /// Summary description for ThisCallback.
    /// </summary>
	public delegate void ThisCallback();
}
