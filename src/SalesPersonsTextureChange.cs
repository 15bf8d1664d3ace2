/*
 * Runs once at Start, which picks the texture and calls CanTalk with the vehicle name stored
 * statically on ThirdPersonController. After the typed pitch finishes, Speak hands the
 * conversation to the player controller: it clears that controller's text, shows its plane and
 * starts its PlayerSpeak coroutine. A second later it hides this speaker's plane. The localized
 * path only activates an object and does none of this handoff.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Shows a salesperson with a random texture and, in language 0, spells a pitch for the ride named
/// in ThirdPersonController.HitVehicleName one letter at a time; other languages switch on a
/// prebuilt text object instead.
/// </summary>
public class SalesPersonsTextureChange : MonoBehaviour
{

	/// <summary>
	/// Setting mainTexture changes the material itself, so every renderer sharing it shows the new
	/// texture.
	/// </summary>
	public Material Mat;
	public Texture[] Tex;
	/// <summary>
	/// Entries 0–18 line up with the first 19 switch cases in CanTalk.
	/// </summary>
	public GameObject[] SalesGirlsTextsInAllLanguages;
	public GameObject TextObj;
	public GameObject PlaneObj;
	/// <summary>
	/// False from the moment Speak starts until its last letter is shown, then true.
	/// </summary>
	public bool CR_Stopped;

	/// <summary>
	/// For the first 19 cases, index i is the line for the i-th case in CanTalk. Each "\n" is a
	/// single newline character, so it counts as one typed letter and one delay step.
	/// </summary>
	string[] Pitches = new string[]{
		"Hey start your trip with \n a funny goofy Wheelchair.", //0
		"Awesome !! Play with a fun \n speedy Dustbin .\n",//1
		"Enjoy playing on a crazy \n bathtub on ramps.\n",//2
		"Cool, Get extreme furious \n on a speedy dashing car.\n",//3
		"Get excited on a Go Kart for some \n high-octane fun around the ramps.",//4
		"Enjoy on a noisy Luggage trolley\n to jump and drift.\n", //5
		"Drive on a huge powerful \n excavator JCB.\n",//6
		"Get fascinated with childhood \n memories on a kid kart.\n",//7
		" Go on a crazy window shopping \n with a shopping cart.\n", //8
		"Get wired and Travel on a High Five\n Monster Skate Board .\n", //9
		"Be relaxed from silly works\n on a speed office chair .",//10
		"Get on a hand trolley with\n a wheelie feel.\n",//11
		"Go nutty round and round \n on a chair on ramps.\n", //12
		"Get realistic experience on \n a shop trolley.\n", //13
		"Enjoy insane sky view on \n a Skate board.\n",//14
		"Go on ramps with a Luxury \n Feel on a Sofa.\n", //15
		"Get on a stretcher and freak \n out yourself.\n",//16
		"Go on a weird screwy experience \n on a toilet.\n",//17
		"Have a Idiotic experience \n creepy trash cart \n",//18
		"Hey You Only For Rich People.\n",//19
		"Hey You Only For Rich People.\n",//20
		"Hey You Only For Rich People."//21
	};



	void Start()
	{
		// The int overload of Random.Range excludes the upper bound, so with 4 textures the index
		// is 0 to 3. An empty Tex gives 0, and Tex[0] then throws.
		int index = UnityEngine.Random.Range(0, Tex.Length);
		Mat.mainTexture = Tex[index];
		CanTalk(ThirdPersonController.HitVehicleName);
	}
	public void PlaneObjOff()
	{
		PlaneObj.SetActive(false);
	}
	/// <summary>
	/// Each letter costs 0.125 s, so typing time is length × 0.125. Pitch 19, "Hey You Only For
	/// Rich People." plus a newline, is 30 characters and takes 3.75 s. Pitch 21, without the
	/// newline, is 29 characters and takes 3.625 s.
	/// </summary>
	public IEnumerator Speak(int index)
	{
		CR_Stopped = false;
		// The speaker's plane is shown before the first letter and stays up until PlaneObjOff
		// runs, one second after the handoff.
		PlaneObj.SetActive(true);
		string pitch = Pitches[index];
		for (int i = 0; i < pitch.Length; i++)
		{
			char letter = pitch[i];
			// Each letter is appended to whatever text the TextMesh already holds.
			TextObj.GetComponent<TextMesh>().text += letter;
			yield return new WaitForSeconds(.125f);
		}
		CR_Stopped = true;
		// The player answers once the pitch is spelled out.
		ThirdPersonController.instance.TextObj.GetComponent<TextMesh>().text = string.Empty;
		ThirdPersonController.instance.PlaneObj.SetActive(true);
		// The handoff uses the static ThirdPersonController.instance, so one must exist when the
		// last letter is typed. StartCoroutine is called on that controller, so PlayerSpeak runs
		// on the controller and not on this object.
		ThirdPersonController.instance.StartCoroutine(ThirdPersonController.instance.PlayerSpeak());
		// Invoke looks up PlaneObjOff by name. For that one second, both this plane and the
		// player's plane are visible.
		Invoke("PlaneObjOff", 1f);
	}
	/// <summary>
	/// Only the exact, case-sensitive names listed here do anything. An unknown name still enables
	/// the text renderer but neither types a pitch nor activates a localized object.
	/// </summary>
	public void CanTalk(string vehicleName)
	{
		TextObj.GetComponent<MeshRenderer>().enabled = true;
		switch (vehicleName)
		{
			case "WheelChair":
				// A missing LanguageIndex reads as 0, so the typed line is the default. The
				// else-if test is simply the negation, so exactly one branch runs.
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(0));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[0].SetActive(true);
				}
				break;

			case "DustBin":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(1));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[1].SetActive(true);
				}
				break;

			case "BathTub":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(2));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[2].SetActive(true);
				}
				break;

			case "DashingCar":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(3));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[3].SetActive(true);
				}
				break;

			case "GoKarting":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(4));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[4].SetActive(true);
				}
				break;

			case "GrillBody":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(5));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[5].SetActive(true);
				}
				break;

			case "JCB":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(6));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[6].SetActive(true);
				}
				break;

			case "KidKart":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(7));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[7].SetActive(true);
				}
				break;

			case "MarketTrolly":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(8));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[8].SetActive(true);
				}
				break;

			case "MonsterSkateBoard":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(9));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[9].SetActive(true);
				}
				break;

			case "OfficeChair":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(10));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[10].SetActive(true);
				}
				break;

			case "RodeBody":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(11));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[11].SetActive(true);
				}
				break;

			case "RoundChair":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(12));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[12].SetActive(true);
				}
				break;

			case "ShopTrolly":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(13));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[13].SetActive(true);
				}
				break;

			case "SkateBoard":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(14));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[14].SetActive(true);
				}
				break;

			case "Sofa":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(15));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[15].SetActive(true);
				}
				break;

			case "Stretcher":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(16));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[16].SetActive(true);
				}
				break;

			case "Toilet":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(17));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[17].SetActive(true);
				}
				break;

			case "TrashBoxLarge":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(18));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}
				break;

			case "TrashCart":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					// TrashCart, WoodenBody and Train use pitches 21, 20 and 19, which are the
					// last three entries in Pitches.
					StartCoroutine(Speak(21));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					// The localized path for this case and the two after it activates entry 18,
					// the same object TrashBoxLarge uses.
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}
				break;

			case "WoodenBody":
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(20));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}
				break;

			case "Train":
				Debug.LogError("Train");
				if (PlayerPrefs.GetInt("LanguageIndex") == 0)
				{
					StartCoroutine(Speak(19));
				}
				else if (PlayerPrefs.GetInt("LanguageIndex") != 0)
				{
					SalesGirlsTextsInAllLanguages[18].SetActive(true);
				}
				break;
		}
	}
}
