/*
 * Confirmation popup for a purchase chosen in PlayerSelection_Script. Yes marks the item at the
 * shared BIKEIndex as purchased and deducts that item's fixed price from TotalCoins; No only
 * closes. Both return to the selection panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class buyPopUP : MonoBehaviour {
	public GameObject  dogSelection;
	public Text dogPriceText;
	public static int BIKECost;
	// Use this for initialization
	void Start () {
		
	}
	// play Button Click
	public void BtnController(string btnName)
	{
		switch(btnName)
		{
		case  "Yes":
			// The flag is written before the deduction. PlayerSelection_Script has already checked
			// the balance, so, for example, 3500 coins on index 1 leaves 500.
			PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
			if(PlayerSelection_Script.BIKEIndex == 1)
			{
				PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins")-3000);
			}
			if(PlayerSelection_Script.BIKEIndex == 2)
			{
				PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins")-5000);
			}
			if(PlayerSelection_Script.BIKEIndex == 3)
			{
				PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins")-10000);
			}
			Debug.Log("Yes :"+PlayerSelection_Script.BIKEIndex);
			dogSelection.SetActive(true);
			this.gameObject.SetActive(false);
			break;
		case "No":
			dogSelection.SetActive(true);
			this.gameObject.SetActive(false);
			break;
		}
	}
}
