/*
 * Runs the shop screen. Start fills the price labels from purchase flags saved in PlayerPrefs, and
 * the button handlers buy weapons or health tiers from the saved TotalCoins balance, writing the
 * new balance and flags back. Three static flags choose which of three panels Update shows each
 * frame, and Btn_Controller sets them from button names. "Next" starts a coroutine that shows an
 * interstitial ad on every other press before switching to scene selection. After a purchase
 * attempt, an alert text is set and HideAlert clears it one second later; a successful purchase
 * also disables the clicked button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class WeaponCaches : MonoBehaviour
{
	/// <summary>
	/// Detail panels for single weapons; each is opened and closed by its own pair of handlers at
	/// the end of the class.
	/// </summary>
	public GameObject ak47panel;
	public GameObject mp5panel;
	public GameObject sniperpanel;
	public GameObject m4panel;
	public GameObject shotgunPanel;
	/// <summary>
	/// Screens switched by Btn_Controller, Update and waitPlayAds; loading is active only while the
	/// Next coroutine is waiting.
	/// </summary>
	public GameObject gos_Menu,gos_WeaponSystem,gos_HealthSystem,gos_BulletSystem,AttachmentSystem,SceneSelection,loading;
	/// <summary>
	/// Shared by both purchase methods for their success and failure messages; HideAlert empties
	/// it.
	/// </summary>
	public Text buyAlert;
	/// <summary>
	/// Static, so every instance reads and writes the same flags, and they keep their values across
	/// scene loads; Btn_Controller sets exactly one of them and clears the other two.
	/// </summary>
	public static bool IsHealth = false, IsWeapon = false, IsBullet = false;
	/// <summary>
	/// Hold the index last parsed by PurchaseWeapons or PurchaseHealths.
	/// </summary>
	public int WeaponIndex = 0, HealthIndex = 0;
	/// <summary>
	/// Text index i matches price index i and the i in the PlayerPrefs keys isWeapon{i}Purchased
	/// and isHealth{i}Purchased, so each price array needs at least as many entries as its text
	/// array.
	/// </summary>
	public Text[] HealthText, WeaponText;
	public int[] WeaponPrice,HealthPrice;

	void Start ()
	{


		// Weapon slot 0 always shows Free and never reads a price or a flag, which matches
		// PurchaseWeapons doing nothing for index 0; a missing key reads as 0, so a weapon never
		// bought shows its price.
		for (int wtxt = 0; wtxt < WeaponText.Length; wtxt++)
		{
			if (wtxt == 0) {
				WeaponText [wtxt].text = "Free";
			} else {
				if (PlayerPrefs.GetInt ("isWeapon" + wtxt + "Purchased") == 1) {
					WeaponText [wtxt].text = "Purchased";
				} else {
					WeaponText [wtxt].text = WeaponPrice [wtxt].ToString ();
				}
			}
		}

		// Health tiers have no free slot, so index 0 is priced and checked like the others.
		for (int htxt = 0; htxt < HealthText.Length; htxt++)
		{
			if (PlayerPrefs.GetInt ("isHealth" + htxt + "Purchased") == 1) {
				HealthText [htxt].text = "Purchased";
			} else {
				HealthText [htxt].text = HealthPrice [htxt].ToString ();
			}
		}
		// Loads an interstitial ahead of time so that waitPlayAds has one ready to show on the
		// first Next press.
		GoogleMobileAdsDemoScript.instance.RequestInterstitial();
	}

	void Update ()
	{
		// Runs every frame but only switches panels, giving precedence to Health, then Weapon,
		// then Bullet; when no flag is set, the panels stay as they were.
		if (IsHealth) {
			gos_WeaponSystem.SetActive (false);
			gos_HealthSystem.SetActive (true);
			gos_BulletSystem.SetActive (false);
		}
		else if (IsWeapon) {
			gos_WeaponSystem.SetActive (true);
			gos_HealthSystem.SetActive (false);
			gos_BulletSystem.SetActive (false);
		}
		else if (IsBullet) {
			gos_WeaponSystem.SetActive (false);
			gos_HealthSystem.SetActive (false);
			gos_BulletSystem.SetActive (true);
		}


		// The clearing below gives Weapon precedence instead. If Health and Weapon were both set
		// from outside, this frame shows the health panel, the clearing keeps only Weapon, and the
		// next frame shows the weapon panel.
		if (IsWeapon) {
			IsHealth = false;
			IsBullet = false;
		}
		if (IsHealth) {
			IsWeapon = false;
			IsBullet = false;
		}
		if (IsBullet) {
			IsWeapon = false;
			IsHealth = false;
		}
	}







	/// <summary>
	/// UI buttons call this with a name string that must match exactly, including case; any other
	/// string does nothing. Health, Weapon and Bullets only set flags, and the panel swap happens
	/// in the next Update.
	/// </summary>
	public void Btn_Controller (string btnName)
	{
		if (btnName == "Health") {
			IsHealth = true;
			IsWeapon = false;
			IsBullet = false;
		}
		else if (btnName == "Weapon") {
			IsWeapon = true;
			IsHealth = false;
			IsBullet = false;
		}
		else if (btnName == "Bullets") {
			IsBullet = true;
			IsWeapon = false;
			IsHealth = false;
		}
		else if (btnName == "Back") {
			// Back hides the attachment screen and shows the menu, and it leaves the static flags
			// as they are.
			AttachmentSystem.SetActive (false);
			gos_Menu.gameObject.SetActive (true);
		}
		else if (btnName == "Next") {
			// Runs as a coroutine so that the waits and the loading screen don't block the frame.
			StartCoroutine (waitPlayAds ());
		} 

	}

	IEnumerator waitPlayAds()
	{
		loading.SetActive (true);
		// adCountShow is a static counter on MainMenu_Script, and even values show an ad. A
		// counter of 0 shows one and becomes 1; the next press, at 1, skips the ad and makes it 2.
		// Ads therefore appear on every other press.
		if (MainMenu_Script.adCountShow % 2 == 0) {
			// With an ad, the full wait is 1 second plus the 0.5 below, 1.5 seconds in all;
			// without one it is 0.5 seconds.
			yield return new WaitForSeconds (1f);
			GoogleMobileAdsDemoScript.instance.ShowInterstitial ();
			// Requests the next interstitial right after showing this one, so that one is loaded
			// by the next even count.
			GoogleMobileAdsDemoScript.instance.RequestInterstitial ();

		}
        // Increments whether or not an ad was shown.
        MainMenu_Script.adCountShow++;
		yield return new WaitForSeconds (.5f);
		loading.SetActive (false);
		// Scene selection is shown and the attachment screen hidden in the same step, after the
		// loading screen goes away.
		SceneSelection.SetActive (true);
		AttachmentSystem.SetActive (false);
	}

	/// <summary>
	/// The argument is the weapon index as text from the button, and int.Parse throws a
	/// FormatException on non-numeric text. Cases 1 to 16 run the same steps, while index 0 (the
	/// free weapon) and any index outside 0 to 16 do nothing. A weapon already bought also does
	/// nothing and shows no alert.
	/// </summary>
	public void PurchaseWeapons (string btnWeaponIndex)
	{
		// The selected object is read first because it is the button just clicked, and
		// FindButtonClickedName disables it after a successful purchase.
		GameObject clickedGameObject = EventSystem.current.currentSelectedGameObject;
		// WeaponPrice and WeaponText must have an entry at this index, or the array access throws.
		WeaponIndex = int.Parse (btnWeaponIndex);
		switch (WeaponIndex)
		{
		case 0:
			
			break;
		case 1:

			// A missing key reads as 0, so a weapon never bought counts as not purchased.
			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				// Equal coins are enough: 300 coins buys a weapon priced 300 and leaves 0, and 500
				// coins leaves 200.
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice [WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice [WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					// Saving Gun makes the weapon just bought the selected one. The order of these
					// statements differs between cases, but every case ends with the same saved
					// state.
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					// Start sets the labels only once, so the label is updated directly here.
					WeaponText [WeaponIndex].text = "Purchased";
					Invoke ("HideAlert", 1f);
					FindButtonClickedName (clickedGameObject);
				} else
				{
					// A failed purchase changes no saved value.
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 2:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					Invoke ("HideAlert", 1f);
					FindButtonClickedName (clickedGameObject);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 3:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 4:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 5:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 6:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 7:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 8:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 9:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 10:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 11:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 12:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 13:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 14:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 15:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 16:

			if (PlayerPrefs.GetInt ("isWeapon" + WeaponIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= WeaponPrice[WeaponIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - WeaponPrice[WeaponIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt("Gun", WeaponIndex);
					PlayerPrefs.SetInt ("isWeapon" + WeaponIndex + "Purchased", 1);
					WeaponText [WeaponIndex].text = "Purchased";
					FindButtonClickedName (clickedGameObject);
					Invoke ("HideAlert", 1f);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		}

	}

	/// <summary>
	/// Works like PurchaseWeapons, but only indices 0, 1 and 2 exist, and each tier adds a fixed
	/// amount to the saved Health (10, 30 or 50) instead of setting Gun. Any other index, or a tier
	/// already bought, does nothing.
	/// </summary>
	public void PurchaseHealths (string btnHealthIndex)
	{
		GameObject clickedGameObject = EventSystem.current.currentSelectedGameObject;
		HealthIndex = int.Parse (btnHealthIndex);
		Debug.Log ("Health Index:" + HealthIndex);
		switch (HealthIndex)
		{
		case 0:

			if (PlayerPrefs.GetInt ("isHealth" + HealthIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= HealthPrice[HealthIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - HealthPrice[HealthIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt ("isHealth" + HealthIndex + "Purchased", 1);
					// Each tier adds to the current value, in whatever order they are bought:
					// buying 0, then 1, then 2 gives 10, then 40, then 90.
					PlayerPrefs.SetInt ("Health", PlayerPrefs.GetInt ("Health") + 10);
					// Start sets the labels only once, so this tier's label is updated directly
					// here.
					HealthText [HealthIndex].text = "Purchased";
					Invoke ("HideAlert", 1f);
					FindButtonClickedName (clickedGameObject);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		case 1:

			if (PlayerPrefs.GetInt ("isHealth" + HealthIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= HealthPrice[HealthIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - HealthPrice[HealthIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt ("isHealth" + HealthIndex + "Purchased", 1);
					PlayerPrefs.SetInt ("Health", PlayerPrefs.GetInt ("Health") + 30);
					HealthText [HealthIndex].text = "Purchased";
					Invoke ("HideAlert", 1f);
					FindButtonClickedName (clickedGameObject);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);

				}
			}
			break;
		case 2:

			if (PlayerPrefs.GetInt ("isHealth" + HealthIndex + "Purchased") == 0)
			{
				if (PlayerPrefs.GetInt ("TotalCoins") >= HealthPrice[HealthIndex])
				{
					PlayerPrefs.SetInt ("TotalCoins", PlayerPrefs.GetInt ("TotalCoins") - HealthPrice[HealthIndex]);
					buyAlert.text = "Buy Successfully!";
					PlayerPrefs.SetInt ("Health", PlayerPrefs.GetInt ("Health") + 50);
					PlayerPrefs.SetInt ("isHealth" + HealthIndex + "Purchased", 1);
					HealthText [HealthIndex].text = "Purchased";
					Invoke ("HideAlert", 1f);
					FindButtonClickedName (clickedGameObject);
				} else
				{
					buyAlert.text = "Not Enough Cash!";
					Invoke ("HideAlert", 1f);
				}
			}
			break;
		}

	}

	/// <summary>
	/// Invoke calls this by name one second after each message, so renaming it stops alerts from
	/// clearing. Each message schedules its own clear, so messages set at 0 s and at 0.8 s are both
	/// cleared at 1 s, and the second one stays visible for only 0.2 s.
	/// </summary>
	void HideAlert ()
	{
		buyAlert.text = string.Empty;
	}

	/// <summary>
	/// Disabling the Button component blocks further purchase clicks on that button. The lookup
	/// goes by the clicked object's name through GameObject.Find, so button names must be unique
	/// among active objects for the clicked one to be disabled. When nothing was selected, the
	/// purchase stays saved and only a log line is written.
	/// </summary>
	void FindButtonClickedName (GameObject go)
	{
		if (go != null)
		{
			GameObject.Find (go.name).GetComponent<Button> ().enabled = false;
			Debug.Log ("Clicked on : " + go.name);
		} else
		{
			Debug.Log ("currentSelectedGameObject is null");
		}
	}
	/// <summary>
	/// Each of these ten handlers only shows or hides its own panel, and none of them hides the
	/// others, so several weapon panels can be open at once.
	/// </summary>
	public void ak47()
	{
		ak47panel.SetActive (true);
	}

	public void mp5()
	{
		mp5panel.SetActive (true);
	}

	public void m4()
	{
		m4panel.SetActive (true);
	}

	public void sniper()
	{
		sniperpanel.SetActive (true);
	}
	public void shotgun()
	{
		shotgunPanel.SetActive (true);
	}

	public void Ak47Back()
	{
		ak47panel.SetActive (false);
	}

	public void mp5Back()
	{
		mp5panel.SetActive (false);
	}

	public void m4Back()
	{
		m4panel.SetActive (false);
	}

	public void sniperBack()
	{
		sniperpanel.SetActive (false);
	}
	public void shotgunBack()
	{
		shotgunPanel.SetActive (false);
	}






}
