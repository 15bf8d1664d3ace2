/*
 * Writes the localized value directly into the attached UI Text component.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITextObserver : Observer {

	Text textHolder;
	
	public override void OnLanguageChanged(string value)
	{
		textHolder = GetComponent<Text>();
		textHolder.text = value;
	}
}
