/*
 * Declares the MsiDigitalSignature table when hasChanges is true, keyed on Table and SignObject
 * together, so each such pair has one DigitalCertificate_ and one object-typed Hash.
 */
namespace IxtaBex
{
	/// <summary>
	/// Summary description for MsiDigitalSignature.
	/// </summary>
	public class T_MsiDigitalSignature : Table
	{
		public T_MsiDigitalSignature(bool hasChanges) : base("MsiDigitalSignature")
		{
			if (hasChanges)
			{
				Columns.Add(new MsiDataColumn("Table", typeof(string), 32, false));
				Columns.Add(new MsiDataColumn("SignObject", typeof(string), 72, false));
				Columns.Add(new MsiDataColumn("DigitalCertificate_", typeof(string), 72, false, false));
				Columns.Add(new MsiDataColumn("Hash", typeof(object), -1, false));
				setPrimaryKeys(2);
			}
		}
	}
}
