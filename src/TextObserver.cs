/*
 * Writes the localized value into the attached TextMesh and splits it over two lines at the middle
 * word.
 */
using UnityEngine;

public class TextObserver : Observer {

	TextMesh textHolder;
	
	public override void OnLanguageChanged(string value)
	{
		textHolder = gameObject.GetComponent<TextMesh>();
		textHolder.text = value;

		string[] words = textHolder.text.Split(' ');

		bool bisDone = false;
		string printWords = string.Empty;

		for(int i=0;i<words.Length;i++)
		{
			// The break goes before word index length/2 for even counts and (length-1)/2 for odd
			// ones, and each word keeps a leading space. For "a b c" the index is 1, which gives "
			// a\n b c".
			if(words.Length % 2 == 0)	//Even word count
			{
				if((words.Length/2) == i)
				{
					if(!bisDone)
					{
						printWords = printWords + "\n";
						bisDone = true;
					}
				}
			}
			else if(words.Length % 2 != 0)	//Odd word count
			{
				if((words.Length-1)/2==i)
				{
					if(!bisDone)
					{
						printWords = printWords + "\n";
						bisDone = true;
					}
				}
			}
			printWords = printWords + " " + words[i];
		}
		textHolder.text = printWords;
	}
}
