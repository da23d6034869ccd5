using System;

namespace IxtaBex
{
	public partial class Form1
	{
		/// <summary>
		/// Shows the file panel; a selection given names the feature new files join.
		/// </summary>
		public void DisplayFilePanel(object selection)
		{
			ShowPanel(new FileView(this, selection == null ? null : selection.ToString()));
		}
	}
}
