/*
 * Holds the shell folder identifiers as an enum nested in FolderBrowser. Only each member's number
 * carries meaning; the mix of friendly and CSIDL_ names changes nothing.
 */
namespace IxtaBex
{
	/// <summary>
	/// Shell folder identifiers.
	/// </summary>
	public class FolderBrowser
	{
		/// <summary>
		/// The shell's CSIDL values of the special folders.
		/// </summary>
		public enum FolderID
		{
			/// <summary>
			/// Zero is also the enum's default value, so an unset FolderID field reads as Desktop.
			/// </summary>
			Desktop = 0x0000,
			CSIDL_PROGRAMS = 0x0002,
			MyDocuments = 0x0005,
			Favorites = 0x0006,
			CSIDL_STARTUP = 0x0007,
			CSIDL_RECENT = 0x0008,
			SendTo = 0x0009,
			StartMenu = 0x000b,
			CSIDL_FONTS = 0x0014,
			Templates = 0x0015,
			CSIDL_COMMON_STARTMENU = 0x0016,
			CSIDL_COMMON_STARTUP = 0x0018,
			CSIDL_COMMON_DESKTOPDIRECTORY = 0x0019,
			CSIDL_APPDATA = 0x001a,
			CSIDL_LOCAL_APPDATA = 0x001c,
			CSIDL_COMMON_FAVORITES = 0x001f,
			CSIDL_COMMON_APPDATA = 0x0023,
			CSIDL_WINDOWS = 0x0024,
			CSIDL_SYSTEM = 0x0025,
			CSIDL_PROGRAM_FILES = 0x0026,
			MyPictures = 0x0027,
			CSIDL_PROFILE = 0x0028,
			CSIDL_PROGRAM_FILES_COMMON = 0x002b,
			CSIDL_COMMON_TEMPLATES = 0x002d,
			CSIDL_COMMON_DOCUMENTS = 0x002e
		}
	}
}
