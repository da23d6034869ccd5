using System.Data;

namespace IxtaBex
{
    /// <summary>
    /// A table row that remembers whether a transform added, changed or deleted it.
    /// </summary>
    public class DataRowM : DataRow
    {
        public bool isTransformAddRow = false;
        public bool isTransformModRow = false;
        public bool isTransformDelRow = false;

        public DataRowM(DataRowBuilder builder) : base(builder)
        {
        }
    }
}
