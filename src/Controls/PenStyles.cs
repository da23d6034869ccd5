namespace IxtaBex.Controls
{
    /// <summary>
    /// Summary description for PenStyles.
    /// </summary>
#pragma warning disable 0169
    public enum PenStyles
    {
        /// <summary>
        /// Members take implicit values from zero, so reordering changes stored or passed numbers.
        /// </summary>
        PS_SOLID,
        PS_DASH,
        PS_DOT,
        PS_DASHDOT,
        PS_DASHDOTDOT,
    }
}
#pragma warning restore 0169
