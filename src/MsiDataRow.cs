using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaBex
{
    /// <summary>
    /// A copy of a row's values that can go on the clipboard.
    /// </summary>
    [Serializable]
    public class MsiDataRow
    {
        public static readonly DataFormats.Format Format = DataFormats.GetFormat("IxtaBex.MsiDataRow");

        public object[] Values;

        public MsiDataRow(DataRow row)
        {
            Values = new object[row.ItemArray.Length];
            for (int i = 0; i < Values.Length; i++)
            {
                Values[i] = row[i] == DBNull.Value ? null : row[i];
            }
        }
    }
}
