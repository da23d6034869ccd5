namespace IxtaBex
{
	/// <summary>
	/// Summary description for WizardDispalyResponse.
	/// </summary>
	public delegate void WizardDispalyResponse(string fileName, string baseFileName);
}
