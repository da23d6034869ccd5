/*
 * Fills the form's ControlCondition table with four fixed rows for Exit_Dialog, each pairing a
 * control with a Hide or Disable action and a condition string.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Management;
using Microsoft.Win32;
namespace IxtaBex
{
    public partial class DefaultValues
    {
        private static void defaultControlCondition(Form1 form1)
        {
            Table controlconditiontable = form1.getTable("ControlCondition");
            controlconditiontable.Rows.Add(new object[] { "Exit_Dialog", "Text", "Hide", "Installed"});
            controlconditiontable.Rows.Add(new object[] { "Exit_Dialog", "PushButton", "Disable", "1" });
            controlconditiontable.Rows.Add(new object[] { "Exit_Dialog", "PushButton1", "Disable", "1" });
            // Text56 gets the negated condition of the Text row above, NOT Installed against
            // Installed.
            controlconditiontable.Rows.Add(new object[] { "Exit_Dialog", "Text56", "Hide", "NOT Installed" });
        }
    }
}
