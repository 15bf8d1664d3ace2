/*
 * Holds one language's name, upper-cased and trimmed, and its key-to-text table. A missing key
 * yields an empty string.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Localization
{
	public class Language
	{
		public string name;
		public Dictionary<string,string> keyValuePair = new Dictionary<string, string>();
		
		public Language(string languageName){name = languageName.ToUpper().Trim();}
		
		public string ValueOfKey(string key){if(keyValuePair.ContainsKey(key)) return keyValuePair[key]; return string.Empty;}
		
		/// <summary>
		/// Dictionary.Add throws if the key is already present.
		/// </summary>
		public void SetKeyValue(string key, string value){keyValuePair.Add(key,value);}
	}
}
