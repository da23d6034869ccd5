namespace IxtaBex
{
	public partial class Form1
	{
		/// <summary>
		/// Shows the registry panel: the machine's registry above, the package's Registry rows
		/// below.
		/// </summary>
		public void DisplayRegPanel()
		{
			ShowPanel(new RegistryPanel(this));
		}
	}
}
