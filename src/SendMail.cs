using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace IxtaBex
{
	/// <summary>
	/// Hands an address (a web page, or a mail address with its subject) to the desktop.
	/// </summary>
	public class SendMail
	{
		/// <summary>
		/// Opens the address with the desktop's browser or mail program (xdg-open); nothing
		/// happens where there is none.
		/// </summary>
		public static void Send(IWin32Window owner, string address, string subject)
		{
			ProcessStartInfo info = new ProcessStartInfo("xdg-open", "\"" + (subject == null ? address : address + "?subject=" + Uri.EscapeDataString(subject)) + "\"");
			info.UseShellExecute = false;
			try
			{
				Process.Start(info);
			}
			catch (Exception)
			{
			}
		}
	}
}
