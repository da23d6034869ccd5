using System.Windows.Forms;

namespace IxtaBex
{
    /// <summary>
    /// Summary description for WizardEvent.
    /// </summary>
	public delegate void WizardEvent(Control callerControl, string newControl);
}
