namespace IxtaBex.AppUpdater
{
    /// <summary>
    /// Defines a "Change Detection Modes" Enumeration
    /// </summary>
    public enum ChangeDetectionModes
    {
        /// <summary>
        /// Values start at 1, so the default zero matches no named mode.
        /// </summary>
        DirectFileCheck = 1, 
        ServerManifestCheck = 2
    }
}
