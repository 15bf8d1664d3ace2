/*
 * Base for language-aware components. On enable it registers with LanguageHandler.observers and,
 * unless a scene is loading, applies the current text for key; on disable it unregisters.
 */
using UnityEngine;

public abstract class Observer : MonoBehaviour {

	public string key;
	
	void OnEnable()
	{
		LanguageHandler.observers.Add(this);
		if(!LanguageHandler.isSceneLoading)
			OnLanguageChanged(LanguageHandler.GetCurrentLanguageText(key));
	}
	
	
	void OnDisable()
	{
		LanguageHandler.observers.Remove(this);	
	}
	
	public abstract void OnLanguageChanged(string value);
}
