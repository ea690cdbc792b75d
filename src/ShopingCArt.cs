/*
 * Runs a shop that trades between the coins and diamond balances kept in PlayerPrefs and refills
 * petrol. Each purchase checks the paying balance, updates both balances and refreshes the labels
 * through SetData. If the balance is short, the lowbalancemenu animation plays instead. The three
 * panel buttons hide forceHide[0] and [1] and show shop[0], shop[4] and one of shop[1] to shop[3].
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopingCArt : MonoBehaviour 
{
	public GameObject[] shop;

	public DataManager data;

	public Text coinText;
	public Text DaimondTExt;
	/// <summary>
	/// Played with lowbalancemenu when a coin or diamond purchase lacks funds.
	/// </summary>
	public Animator animLow;
	public GameObject[] forceHide;


	public void SetData()
	{
		// Rereads both balances from PlayerPrefs, so the labels reflect every write made before
		// the call; missing keys show 0.
		coinText.text = string.Empty + PlayerPrefs.GetInt ("coins");
		DaimondTExt.text = string.Empty + PlayerPrefs.GetInt ("diamond");
	}

	public void PetrolTankButton()
	{
		forceHide [0].SetActive (false);
		forceHide [1].SetActive (false);

		shop [0].SetActive (true);
		shop [1].SetActive (true);
		shop [4].SetActive (true);
	}

	public void DaimondButton()
	{
		forceHide [0].SetActive (false);
		forceHide [1].SetActive (false);


		shop [0].SetActive (true);
		shop [2].SetActive (true);
		shop [4].SetActive (true);
	}

	public void coinsButton()
	{
		forceHide [0].SetActive (false);
		forceHide [1].SetActive (false);

		shop [0].SetActive (true);
		shop [3].SetActive (true);
		shop [4].SetActive (true);
	}

	/// <summary>
	/// Hides shop[0] to shop[4], so shop needs at least five entries.
	/// </summary>
	public void BackButton()
	{
		for (int i = 0; i < 5; i++) 
		{
			shop [i].SetActive (false);
		}
	}

	public void fullTank()
	{
		// Costs 3 diamonds and is charged only when petrol is not already exactly 1. With fewer
		// than 3 diamonds nothing happens and no animation plays. With enough diamonds, SetData
		// runs even when no purchase is made.
		if (PlayerPrefs.GetInt ("diamond") >= 3) 
		{
			if (PlayerPrefs.GetFloat ("petrol") != 1.0f) 
			{
				PlayerPrefs.SetFloat ("petrol", 1f);
				PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") - 3);
				data.petrolSetfromPurchase ();
			}
			SetData ();
		}
	}
	public void videoAdForPetrol()
	{
	
	}


	//coin
	public void CoinButton1()
	{
		// Every coin pack pays 500 coins per diamond: 100 diamonds give 50000, 80 give 40000, and
		// so on down to 20 for 10000.
		if (PlayerPrefs.GetInt ("diamond") >= 100) 
		{
			// The check above keeps the diamond balance from dropping below zero.
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 50000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") - 100);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}


	public void CoinButton2()
	{
		if (PlayerPrefs.GetInt ("diamond") >= 80) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 40000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") - 80);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}
	public void CoinButton3()
	{
		if (PlayerPrefs.GetInt ("diamond") >= 60) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 30000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") - 60);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}
	public void CoinButton4()
	{
		if (PlayerPrefs.GetInt ("diamond") >= 40) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 20000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") - 40);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}

	public void CoinButton5()
	{
		if (PlayerPrefs.GetInt ("diamond") >= 20) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + 10000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") - 20);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}
	public void CoinButtonVideoAD()
	{
		
	}



	//Daimond

	public void Diamond1()
	{
		// Larger diamond packs cost fewer coins per diamond: 4000 for 20 is 200 each, 20000 for
		// 130 is about 154, and 95000 for 1800 is about 53.
		if (PlayerPrefs.GetInt ("coins") >= 4000) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 4000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") + 20);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}

	public void Diamond2()
	{
		if (PlayerPrefs.GetInt ("coins") >= 20000) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 20000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") + 130);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}

	public void Diamond3()
	{
		if (PlayerPrefs.GetInt ("coins") >= 35000) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 35000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") + 250);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}

	public void Diamond4()
	{
		if (PlayerPrefs.GetInt ("coins") >= 65000) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 65000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") + 500);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}
	public void Diamond5()
	{
		if (PlayerPrefs.GetInt ("coins") >= 85000) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 85000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") + 1000);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}

	public void Diamond6()
	{
		if (PlayerPrefs.GetInt ("coins") >= 95000) 
		{
			PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") - 95000);
			PlayerPrefs.SetInt ("diamond", PlayerPrefs.GetInt ("diamond") + 1800);
			SetData ();
		}
		else  
		{
			animLow.Play ("lowbalancemenu");
		}
	}
}
