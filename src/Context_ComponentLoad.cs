using System;

namespace IxtaBex
{
	/// <summary>
	/// Summary description for Context_ComponentLoad.
	/// </summary>
	public delegate void Context_ComponentLoad(object sender, EventArgs e);
}
