/// <summary>
/// Shared lookup tables.
/// </summary>
internal class LookupTables {
	/// <summary>
	/// All four tables start null, as none has an initializer, so each must be assigned before use.
	/// </summary>
	internal static System.Collections.Hashtable FirstTable;
	internal static System.Collections.Hashtable SecondTable;
	internal static System.Collections.Hashtable ThirdTable;
	internal static System.Collections.Hashtable FourthTable;
}
