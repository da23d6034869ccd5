namespace IxtaBex
{
    /// <summary>
    /// Summary description for DialogConstants.
    /// </summary>
    public struct DialogConstants
    {
    	// Sets the button height to the MSI dialog constant.
        public const int ButtonHeight = 24;

		// Sets the button width to the MSI dialog constant.
        public const int ButtonWidth = 74;
    }
}
