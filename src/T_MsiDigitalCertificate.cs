/*
 * Defines the MsiDigitalCertificate table when hasChanges is true. DigitalCertificate is the key,
 * and CertData is typed as object rather than as a string or number.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MsiDigitalCertificate.
	/// </summary>
	public class T_MsiDigitalCertificate : Table
	{
		public T_MsiDigitalCertificate(bool hasChanges) : base("MsiDigitalCertificate")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("DigitalCertificate", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("CertData", typeof(object), -1, false, false));
				setPrimaryKeys(1);
			}
		}
	}
}
