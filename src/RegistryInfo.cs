/*
 * Snapshots a registry key tree into RegistryInfo nodes and later compares a live key against such
 * a snapshot. The recursive constructor copies every value as a ValueKey and builds a child node
 * for each subkey not on the exclusion list, showing each key name in a status label.
 * getWhatIsDifferent walks the live key and adds to differences a node for each value not found in
 * the snapshot, and for each new subkey with everything below it.
 */
using System;
using System.Collections;
using Microsoft.Win32;
using System.Windows.Forms;

namespace IxtaBex
{
	public struct ValueKey
	{
		public string	name;
		public object	data;
		
		public ValueKey(string valueName, object valueData)
		{ name = valueName; data = valueData; }
	}

	public struct RegInfo
	{
		public string KeyName;
		public string EntryName;
		public object Value;
			
		public RegInfo(string key, string name, object thisValue)	
		{
			KeyName = key;
			EntryName = name;
			Value = thisValue;
		}
	}

	public class RegistryInfo
	{
		public string	 Name;
		public ArrayList subKeys;
		public ArrayList valuePairs;

		public RegistryInfo(string keyName, ValueKey thisKey)
		{
			subKeys = null;
			valuePairs = new ArrayList();
			valuePairs.Add(thisKey);
			Name = keyName;
		}

		public RegistryInfo(string keyName)
		{
			Name = keyName;
			subKeys =  null;
			valuePairs = null;
		}

		/// <summary>
		/// Exclusion here needs an exact full-name match, whereas getWhatIsDifferent excludes any
		/// subkey whose name contains an entry. A subkey that cannot be opened or read is left out
		/// silently.
		/// </summary>
		public RegistryInfo(RegistryKey thisKey, ArrayList thisExclusionList, Label status)
		{
			Name = thisKey.Name;

			string[] valueNames = thisKey.GetValueNames();
			valuePairs = new ArrayList();
			status.Text = thisKey.Name;
			status.Refresh();
			foreach (string name in valueNames)
				valuePairs.Add(new ValueKey(name, thisKey.GetValue(name)));

			string[] subKeyNames = thisKey.GetSubKeyNames();
			subKeys = new ArrayList();
			foreach (string subName in subKeyNames)
			{
				bool excluded = false;
				foreach (string excludedPath in thisExclusionList)
				{
					if (excludedPath == (thisKey.Name + "\\" + subName))
					{
						excluded = true;
						break;
					}
				}
				if (!excluded)
				{					
					try
					{
						RegistryKey subKey = thisKey.OpenSubKey(subName);
						subKeys.Add(new RegistryInfo(subKey, thisExclusionList, status));
						subKey.Close();
					}
					catch 
					{
					}
				}
					valuePairs.TrimToSize();
					subKeys.TrimToSize();
				}
			}

		public static void getWhatIsDifferent(RegistryKey thisKey, RegistryInfo toCompare, ref ArrayList differences, ArrayList thisExclusionList, Label status)
		{	
			status.Text = thisKey.Name;
			status.Refresh();
			// Get differences for values for the passed in key
			string[] valueNames = thisKey.GetValueNames();
			foreach (string name in valueNames)
			{
				bool found = false;
				//if the registry info is null, then every value is a different
				if (toCompare != null)
				{
					foreach (ValueKey valueKey in toCompare.valuePairs)
						if (name == valueKey.name && (valueKey.data == null || StructuralComparisons.StructuralEqualityComparer.Equals(thisKey.GetValue(name), valueKey.data)))
						{
							found = true;
							break;
						}
				}
				if (!found)
					differences.Add(new RegistryInfo(thisKey.Name, new ValueKey(name, thisKey.GetValue(name))));
			}

			// This bit gets the difference in subkeys
			string[] subKeyNames = thisKey.GetSubKeyNames();
			if (subKeyNames != null)
			foreach (string name in subKeyNames)
			{
				bool found = false;                
                
				foreach (string excludedPath in thisExclusionList)
					if ((thisKey.Name + "\\" + name).IndexOf(excludedPath) >= 0)
					{
						found = true;
						break;
					}

				if (toCompare != null)
				{
					foreach (RegistryInfo subKey in toCompare.subKeys)
						if (subKey.Name == (thisKey.Name + "\\" + name))
					    {
						    found = true;
							RegistryKey subRegKey = thisKey.OpenSubKey(name);
							getWhatIsDifferent(subRegKey, subKey, ref differences, thisExclusionList, status);
							subRegKey.Close();
							break;
						}
				}
				if (!found)
				{	
					// A new subkey is recorded by name, then walked with a null snapshot so that
					// each value and subkey under it is added as well.
					differences.Add(new RegistryInfo(thisKey.Name + "\\" + name));
					try
					{
						RegistryKey subRegKey = thisKey.OpenSubKey(name);
						getWhatIsDifferent(subRegKey, null, ref differences, thisExclusionList, status);
						subRegKey.Close();
					}
					catch 
					{
					}
				}
			}
		}
	}
}
