namespace IxtaBex 
{
    /// <summary>
    /// It is a structure used to describe an ini file entry
    /// </summary>
    public struct IniFileEntry
    {
        /// <summary>
        /// The fields are public and there is no validation, so any of them may be null;
        /// default(IniFileEntry) leaves all four null.
        /// </summary>
        public string fileName;
        public string sectionName;
        public string keyName;
        public string keyValue;

        /// <summary>
        /// Initial values for each var, using the struct "IniFileEntry";
        /// </summary>
        /// <param name="fName">fileName</param>
        /// <param name="sName">sectionName</param>
        /// <param name="kName">keyName</param>
        /// <param name="vName">valueName</param>
        public IniFileEntry(string fName, string sName, string kName, string vName)
        {
            this.fileName = fName;
            this.sectionName = sName;
            this.keyName = kName;
            // The parameter named vName fills keyValue, not a field called valueName.
            this.keyValue = vName;
        }
    }
}
