namespace IxtaBex
{
    /// <summary>
    /// An enumeration described the project types
    /// </summary>
    public enum ProjectType
    { 
        /// <summary>
        /// Implicit values from zero make MSI_NEW the default, not NONE.
        /// </summary>
        MSI_NEW, 
        MSI_EXIST, 
        TRANSFORM_NEW_ALONE, 
        TRANSFORM_NEW_APPLY, 
        TRANSFORM_EXIST_ALONE,
        TRANSFORM_EXIST_APPLY,
        TRANSFORM_RESPONSE_APPLY,  
        TRANSFORM_VIEW_DIFF,
        /// <summary>
        /// NONE is last, so adding members before it changes its value.
        /// </summary>
        NONE
    }
}
