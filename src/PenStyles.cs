namespace IxtaBex
{
    /// <summary>
    /// Summary description for PenStyles.
    /// </summary>
    public enum PenStyles
    {
        /// <summary>
        /// Same members and order as the PenStyles in IxtaBex.Controls, but a separate type.
        /// </summary>
        PS_SOLID,
        PS_DASH,
        PS_DOT,
        PS_DASHDOT,
        PS_DASHDOTDOT,
    }
}
