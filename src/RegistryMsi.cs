/*
 * Reads and writes the program's settings under a fixed key in HKEY_CURRENT_USER and keeps a map
 * from transform files to MSI paths. It also offers lookups over any registry key: root names to
 * RegistryKey objects or numbers, subkey and value listings, and file-type icon details. Most
 * helpers open a subkey, do one read or write and close the keys again, so only openKey hands back
 * an open key. getInstalledDate keeps date-named marker subkeys under three system locations,
 * creating any that are missing.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace IxtaBex
{
	/// <summary>
	/// Summary description for RegistryMsi.
	/// </summary>
	public class RegistryMsi
	{
		/// <summary>
		/// Every settings path is this prefix plus the caller's subkey, so a subKey of "" addresses
		/// the prefix key itself, as getInstalledDirectory uses.
		/// </summary>
		private const string NameSpaceKey = @"SOFTWARE\VelvaZo\IxtaBex\";
		private const string TransformsKey = @"SOFTWARE\VelvaZo\IxtaBex\Transforms";
		public const string ColWidthsKey = "ColumnWidths";
		public const string OptionsKey = "Options";
		public const string RecentFiles = "Recent Files List";
		public RegistryMsi()
		{
		}

		/// <summary>
		/// Opens the settings subkey for writing, creating it when missing or when opening failed.
		/// Int and short values are stored as 32-bit numbers; any other value must be a string.
		/// </summary>
		public static void setValue(string subKey, string valueName, object thisValue) {
			RegistryKey currentUser = Registry.CurrentUser;
			RegistryKey savedKey = null;
			try {
				savedKey = currentUser.OpenSubKey(NameSpaceKey + subKey, true);
			}
			catch {
				MessageBox.Show("Could not access the registry key : " + NameSpaceKey + subKey);
			}
			if (savedKey == null) {
				savedKey = currentUser.CreateSubKey(NameSpaceKey + subKey);
			}
			if (thisValue.GetType() == typeof(int) ||
				thisValue.GetType() == typeof(short)) {
				savedKey.SetValue(valueName, Convert.ToInt32(thisValue));
			}
			else {
				savedKey.SetValue(valueName, (string)thisValue);
			}
			savedKey.Close();
			currentUser.Close();
		}

		/// <summary>
		/// Works like the other setValue but under a caller-given root, and only int is stored as a
		/// number. The root key is closed on return, so the caller must not reuse it.
		/// </summary>
		public static void setValue(RegistryKey rootKey, string subKey, string valueName, object thisValue) {
			RegistryKey savedKey = rootKey.OpenSubKey(NameSpaceKey + subKey, true);
			if (savedKey == null) {
				savedKey = rootKey.CreateSubKey(NameSpaceKey + subKey);
			}
			if (thisValue.GetType() == typeof(int)) {
				savedKey.SetValue(valueName, (int )thisValue);
			}
			else {
				savedKey.SetValue(valueName, (string)thisValue);
			}
			savedKey.Close();
			rootKey.Close();
		}

		/// <summary>
		/// Returns the key still open, so the caller must close it, or null when neither opening
		/// nor creating succeeds. A newly created key is writable whatever writable says.
		/// </summary>
		public static RegistryKey openKey(string subKey, bool writable) {
			RegistryKey currentUser = Registry.CurrentUser;
			RegistryKey savedKey = null;
			try {
				savedKey = currentUser.OpenSubKey(NameSpaceKey + subKey, writable);
			} catch {}
			if (savedKey == null) {
				try {
					savedKey = currentUser.CreateSubKey(NameSpaceKey + subKey);
				} catch {}
			}
			return savedKey;
		}

		/// <summary>
		/// Returns null when the subkey is missing or any registry call throws; otherwise rootKey
		/// is closed before the value is returned.
		/// </summary>
		public static object getValue(RegistryKey rootKey , string subKey, string valueName) {
			try {
				RegistryKey savedKey = rootKey.OpenSubKey(NameSpaceKey + subKey);
				if (savedKey == null) {
					rootKey.Close();
					return null;
				}
				object thisValue = savedKey.GetValue(valueName);
				savedKey.Close();
				rootKey.Close();
				return thisValue;
			}
			catch {
				return null;
			}
		}
		/// <summary>
		/// The value name is the transform path written by WriteRecentTransform and its data the
		/// MSI path; null is returned if the key or value is missing or reading fails.
		/// </summary>
		public static string TransformGetLastFile(string transformFile) {
			RegistryKey savedTransformKey = null;
			try {
				RegistryKey currentUser = Registry.CurrentUser;
				savedTransformKey = currentUser.OpenSubKey(TransformsKey);
				if (savedTransformKey != null) {
					// Try to find transform file
					return (string)savedTransformKey.GetValue(transformFile);
				}
			}
			catch {
			}
			finally {
				if (savedTransformKey != null) {
					savedTransformKey.Close();
				}
			}       
			return null;
		}

		/// <summary>
		/// CreateSubKey opens the Transforms key or creates it; if that fails nothing is saved.
		/// Saving the same transform again overwrites its path.
		/// </summary>
		public static void WriteRecentTransform(string transformFile, string pathToMSI) {
			RegistryKey currentUser = Registry.CurrentUser;
			RegistryKey transformKey = null;
			// Open it, or create it
			try {
				transformKey = currentUser.CreateSubKey(TransformsKey);
			}
			catch {
			}
			if (transformKey == null) {
				return;
			}
			try {
				transformKey.SetValue(transformFile, pathToMSI);
			}
			finally {
				transformKey.Close();
			}
		}

		/// <summary>
		/// Returns null when the settings subkey is missing or cannot be opened; otherwise the raw
		/// value, which is also null when the name is absent.
		/// </summary>
		public static object getValue(string subKey, string valueName) {
			RegistryKey currentUser = Registry.CurrentUser;
			RegistryKey savedKey = null;
			try {
				savedKey = currentUser.OpenSubKey(NameSpaceKey + subKey);
			}
			catch {}
			if (savedKey == null) {
				currentUser.Close();
				return null;
			}
			object thisValue = savedKey.GetValue(valueName);
			savedKey.Close();
			currentUser.Close();
			return thisValue;
		}

		/// <summary>
		/// A null subKey lists the root itself. A missing subkey gives an empty array, while an
		/// exception from opening it gives null.
		/// </summary>
		public static string[] getSubKeyNames(string rootString, string subKey) {
			// Get the root key from the string
			RegistryKey rootKey = getRootKeyFromString(rootString);
			RegistryKey usedKey;
			// Subkey may get passed as null
			if (subKey == null) {
				usedKey = rootKey;
			}
			else {
				try {
					usedKey = rootKey.OpenSubKey(subKey);
				}
				catch {
					return null;
				}
			}
			// A key that does not exist (or an unknown root) has no subkeys
			if (usedKey == null) {
				return new string[0];
			}
			
			// Return the subkeys
			return usedKey.GetSubKeyNames();
		}

		/// <summary>
		/// Returns null for an unknown root name and an empty array for a missing or unopenable
		/// subkey. Otherwise there is one KeyValue per value name with its raw data; a default
		/// value appears with an empty name.
		/// </summary>
		public static KeyValue[] getValueNames(string rootStr, string subKey) {
			// Get the root key from the string
			RegistryKey rootKey = getRootKeyFromString(rootStr);
			if (rootKey== null) {
				return null;
			}
			RegistryKey usedKey;
			if (subKey == null) {
				usedKey = rootKey;
			}
			else {
				try {
					usedKey = rootKey.OpenSubKey(subKey);
				}
				catch {
					// Return an empty array
					rootKey.Close();
					return new KeyValue[0];
				}
			}
			// A key that does not exist has no values
			if (usedKey == null) {
				rootKey.Close();
				return new KeyValue[0];
			}
			
			// Return the subkeys
			string[] names = usedKey.GetValueNames();
			// Now fetch the values for each name
			KeyValue[] keyValues = new KeyValue[names.Length];
			int i=0;
			// Just get the names and version numbers
			foreach (string thisName in names) {
				keyValues[i].Name = thisName;			// Column name (or sub-key)
				keyValues[i].Value = usedKey.GetValue(thisName);		// Value column
				i++;
			}
			// Close all the open keys
			usedKey.Close();
			rootKey.Close();
			return keyValues;
		}

		/// <summary>
		/// This is a copy of the one in Form1
		/// </summary>
		/// <returns></returns>
		public static string getInstalledDate() {
			// This will check if this upgrade code has been registered
			// We should only register once
			bool upgradeCodeNameDoesntExist = true;
			// Each of the three locations is searched for subkeys ending in the fixed suffix;
			// GetDateFromKey parses the text before it into a date, and the earliest is kept in
			// latestDate.
			bool classIdNameDoesntExists = true;
			bool typeLibNameDoesntExist = true;
			// Start from today and keep the earliest date found
			DateTime latestDate = DateTime.Today;
			// Read in the existing keys
			RegistryKey upgradeKeys = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes", false);
			foreach (string thisKey in upgradeKeys.GetSubKeyNames()) {
				if (thisKey.EndsWith(@"E3B041EDBD8B5AAD35928B3C")) {
					upgradeCodeNameDoesntExist = false;
					DateTime thisDateTime = GetDateFromKey(thisKey);
					if (latestDate.CompareTo(thisDateTime) > 0) {
						latestDate = thisDateTime;
					}
				}
			}

			RegistryKey classIds = Registry.ClassesRoot.OpenSubKey("CLSID", false);
			foreach (string thisKey in classIds.GetSubKeyNames()) {
				if (thisKey.EndsWith("E3B0-41ED-BD8B-5AAD35928B3C}")) {
					classIdNameDoesntExists = false;

					DateTime thisDateTime = GetDateFromKey(thisKey);
					if (latestDate.CompareTo(thisDateTime) > 0) {
						latestDate = thisDateTime;
					}
				}
			}

			RegistryKey typeLibs = Registry.ClassesRoot.OpenSubKey("TypeLib", false);
			foreach (string thisKey in typeLibs.GetSubKeyNames()) {
				if (thisKey.EndsWith("E3B041EDBD8B5AAD35928B3C")) {
					typeLibNameDoesntExist = false;

					DateTime thisDateTime = GetDateFromKey(thisKey);
					if (latestDate.CompareTo(thisDateTime) > 0) {
						latestDate = thisDateTime;
					}
				}
			}

			// If we haven't seen our guid then add it
			if (upgradeCodeNameDoesntExist) {
				// Do it!
				upgradeKeys = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UpgradeCodes", true);
				// A location without a marker gets one named from today's date through
				// SetKeyFromDate, so each location is stamped at most once while its marker
				// remains.
				upgradeKeys.CreateSubKey(SetKeyFromDate());
				upgradeKeys.Close();
			}
			if (classIdNameDoesntExists) {
				// Add the key - then close and flush it
				classIds = Registry.ClassesRoot.OpenSubKey("CLSID", true);
				classIds.CreateSubKey(SetKeyFromDate());
				classIds.Close();
			}
			if (typeLibNameDoesntExist) {
				// Add the key - then close and flush it
				typeLibs = Registry.ClassesRoot.OpenSubKey("TypeLib", true);
				typeLibs.CreateSubKey(SetKeyFromDate());
				typeLibs.Close();
			}

			return DateTime.Now.ToShortDateString();
		}

		/// <summary>
		/// Builds the marker name from today's short date in the current culture's format plus the
		/// fixed suffix, with every "/" replaced by "A"; GetDateFromKey reverses both steps.
		/// </summary>
		private static string SetKeyFromDate() {
			// We need a reg key which is of the form:
			// DateTime.NOw.GetString() + GuidEnd
			string thisKey = DateTime.Now.ToShortDateString() + "E3B041EDBD8B5AAD35928B3C";
			// Replace / by something else
			thisKey = thisKey.Replace("/", "A");
			return thisKey;
		}

		/// <summary>
		/// Strips the suffix, turns each "A" back into "/" and parses the rest. Text that does not
		/// parse gives today, which never moves the earliest date in getInstalledDate earlier.
		/// </summary>
		private static DateTime GetDateFromKey(string thisKey) {
			// Remove the guid
			thisKey = thisKey.Replace("E3B041EDBD8B5AAD35928B3C", "");
			// Replace A by /
			thisKey = thisKey.Replace("A", "/");
			try {
				// Get the date from this
				DateTime thisDateTime = DateTime.Parse(thisKey);
				return thisDateTime;
			}
			catch {
				return DateTime.Today;
			}
		}

		/// <summary>
		/// Only the five full HKEY_ names are accepted; anything else, including abbreviations such
		/// as HKCU, shows a message and returns null.
		/// </summary>
		public static RegistryKey getRootKeyFromString(string rootString) {
			switch (rootString) {
				case "HKEY_LOCAL_MACHINE":
					return Registry.LocalMachine;
				case "HKEY_CURRENT_USER":
					return Registry.CurrentUser;
				case "HKEY_CLASSES_ROOT":
					return Registry.ClassesRoot;
				case "HKEY_USERS":
					return Registry.Users;
				case "HKEY_CURRENT_CONFIG":
					return Registry.CurrentConfig;
				default:
					MessageBox.Show("Could not find the root registry key in Registry.getRootKeyFromString.");
					return null;
			}
		}

		/// <summary>
		/// Returns the text before the first backslash, or the whole path when there is none. With
		/// asNumber the root names map to "0" through "4" (classes root, current user, local
		/// machine, users, current config), and other text is returned unchanged. For example
		/// "HKEY_LOCAL_MACHINE\Software" gives "HKEY_LOCAL_MACHINE", or "2" with asNumber.
		/// </summary>
		public static string getRootKeyFromPath(string fullPath, bool asNumber) {
			int index = fullPath.IndexOf(@"\", 0);
			// HKCR\.Software takes straight to HKCR
			if (index < 0) {
				index = fullPath.Length;
			}
			string rootString = fullPath.Substring(0, index);
			if (asNumber) {
				switch (rootString) {
					case "HKEY_CLASSES_ROOT":
						rootString = "0";
						break;
					case "HKEY_CURRENT_USER":
						rootString = "1";
						break;
					case "HKEY_LOCAL_MACHINE":
						rootString = "2";
						break;
					case "HKEY_USERS":
						rootString = "3";
						break;
					case "HKEY_CURRENT_CONFIG":
						rootString = "4";
						break;
				}
			}
			return rootString;
		}

		/// <summary>
		/// Reads InstallDirectory from the settings key itself; when it is missing a message is
		/// shown and null is returned.
		/// </summary>
		public static string getInstalledDirectory() {
			object thisPathObject = getValue("", "InstallDirectory");
			if (thisPathObject == null) {
				MessageBox.Show("The Installed Directory registry key is missing, please repair the product");
			}
			return (string)thisPathObject;
		}

		
		/// <summary>
		/// Follows the extension's default value to a file-type key, then reads that key's
		/// DefaultIcon default value of the form "file,index". Any missing step or a missing comma
		/// returns false before either ref argument is set. A negative index loses its sign and
		/// one: "-3" gives 2, while "3" stays 3.
		/// </summary>
		public static bool GetDefaultIconDetails(string fileName, ref string iconFileName, ref int index) {
			RegistryKey fileType = Registry.ClassesRoot.OpenSubKey(Path.GetExtension(fileName));
			if (fileType == null) {
				return false;
			}
			// The default is the file type
			string iconKey = (string)fileType.GetValue((string)null);
			fileType.Close();
			if (iconKey == null) {
				return false;
			}

			RegistryKey iconType = Registry.ClassesRoot.OpenSubKey(iconKey + @"\DefaultIcon");
			if (iconType == null) {
				return false;
			}
			string details = (string)iconType.GetValue((string)null);
			if (details == null) {
				return false;
			}
			string[] parts = details.Split(',');
			if (parts.Length < 2) {
				return false;
			}
			iconFileName = parts[0];
			if (parts[1].StartsWith("-")) {
				index = Convert.ToInt32(parts[1].Replace("-", ""))- 1;
			}
			else {
				index = Convert.ToInt32(parts[1].Replace("-", ""));
			}
			return true;
		}
	}
}
