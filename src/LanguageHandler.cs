using System.Collections.Generic;
using UnityEngine;
using Localization;

/// <summary>
/// Holds the languages read from Resources/Languages (a row a key, a column a language, the first
/// row the language names) and tells every registered observer when the language changes. One
/// instance is kept across scenes.
/// </summary>
public class LanguageHandler : MonoBehaviour {

	public static LanguageHandler Instance;
	public static List<Observer> observers = new List<Observer>();
	public static List<Language> languages = new List<Language>();
	public static int currentLanguageIndex;
	public static bool isSceneLoading;

	void Awake()
	{
		if (Instance && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		languages.Clear();
		string[] rows = Resources.Load<TextAsset>("Languages").text.Trim().Split('\n');
		string[] names = rows[0].Split(',');
		for (int i = 1; i < names.Length; i++)
		{
			languages.Add(new Language(names[i]));
		}
		for (int r = 1; r < rows.Length; r++)
		{
			string[] cells = rows[r].Trim().Split(',');
			for (int i = 1; i < cells.Length; i++)
			{
				languages[i - 1].SetKeyValue(cells[0], cells[i]);
			}
		}
		currentLanguageIndex = PlayerPrefs.GetInt("LanguageIndex");
	}

	public static string GetCurrentLanguageText(string key)
	{
		return languages[currentLanguageIndex].ValueOfKey(key);
	}

	/// <summary>
	/// Finds the language by name as Language stores names, saves its index and updates every
	/// observer.
	/// </summary>
	public void SetLanguageIndex(string languageName)
	{
		currentLanguageIndex = languages.FindIndex(l => l.name == languageName.ToUpper().Trim());
		PlayerPrefs.SetInt("LanguageIndex", currentLanguageIndex);
		foreach (Observer observer in observers.ToArray())
		{
			observer.OnLanguageChanged(GetCurrentLanguageText(observer.key));
		}
	}
}
