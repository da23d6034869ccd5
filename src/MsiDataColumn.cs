using System;
using System.Data;

namespace IxtaBex
{
    /// <summary>
    /// A column with the Windows Installer attributes: maximum length (0 = unlimited), localizable
    /// and stream (binary). The length is kept apart from DataColumn.MaxLength and not enforced.
    /// </summary>
    public class MsiDataColumn : DataColumn
    {
        public int max_length = 0;
        public bool Localizable = false;
        public bool IsBinary = false;

        public MsiDataColumn(string name, Type type, bool localizable) : base(name, type)
        {
            Localizable = localizable;
            if (type == typeof(object))
                IsBinary = true;
        }

        public MsiDataColumn(string name, Type type, int maxLength, bool localizable)
            : this(name, type, maxLength, localizable, true)
        {
        }

        public MsiDataColumn(string name, Type type, int maxLength, bool localizable, bool allowNull)
            : this(name, type, localizable)
        {
            if (maxLength > 0)
                max_length = maxLength;
            AllowDBNull = allowNull;
        }

        /// <summary>
        /// The column's type as the grid shows it, for example "String(72), Nullable, Key".
        /// </summary>
        public string getToolTip()
        {
            string toolTip;
            if (IsBinary)
                toolTip = "Binary";
            else if (DataType == typeof(string))
                toolTip = "String(" + (max_length > 0 ? max_length.ToString() : "unlimited") + ")";
            else if (DataType == typeof(short))
                toolTip = "Short integer";
            else
                toolTip = "Long integer";
            if (AllowDBNull)
                toolTip += ", Nullable";
            if (Localizable)
                toolTip += ", Localizable";
            if (Table != null && Array.IndexOf(Table.PrimaryKey, this) >= 0)
                toolTip += ", Key";
            return toolTip;
        }
    }
}
