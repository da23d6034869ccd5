namespace IxtaBex
{
    /// <summary>
    /// Summary description for BuildType.
    /// </summary>
	public enum BuildType
	{
		/// <summary>
		/// Implicit values from zero; compressInside is the default of an unset field.
		/// </summary>
		compressInside,
		compressOutside, 
		noCompress}
	;
}
