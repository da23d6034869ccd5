namespace IxtaBex
{
    /// <summary>
    /// An enumeration described the products
    /// </summary>
    public enum Product
    {
        /// <summary>
        /// Explicit values keep the numbers fixed; the default zero is neither product.
        /// </summary>
        Packager = 444,
        Editor = 777
    }
}
