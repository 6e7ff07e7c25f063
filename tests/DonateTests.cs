/*
 * Each test starts the build with `--platform` set to the OUYA value and drives the donation
 * screen with scripted keys or clicks. It then checks the printed lines, the scene objects the run
 * left behind and the PlayerPrefs flag. The paid test sets two static switches on the store before
 * its run and restores them in a finally block, so later tests still meet the unpaid store. Its
 * second run reuses the same prefs file, so it sees the flag that the paid answer stored.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The donation screen of the OUYA build: choosing one of six offers, the store's unpaid answer and
// the way back, and the paid answer a test alone can make the store give.
public class DonateTests
{
	/// <summary>
	/// Passed as the `--platform` argument of every run here.
	/// </summary>
	const string OUYA = "300";
	/// <summary>
	/// Waits out the boot, presses pad button 3 on the main menu, then gives the donation screen
	/// two frames to load.
	/// </summary>
	const string OPEN_DONATE = "wait 5\nkeys JoystickButton3\nwait 2\n";

	// A test's own listener: which products the store answered as bought.
	class Buyer : OuyaSDK.IPurchaseListener
	{
		public readonly List<string> Bought = new List<string>();
		public void OuyaPurchaseOnSuccess(OuyaSDK.Product product) { Bought.Add(product.getIdentifier()); }
		public void OuyaPurchaseOnFailure(int errorCode, string errorMessage) { }
	}

	[Fact]
	public void LeftAndRightMoveBetweenTheOffersAndTheChosenGrowsWithTheBuyGlyph()
	{
		// Arrow keys and the first pad's stick both step through the offers. Here four steps to
		// the right end on DonatePopUp_06.
		GameRun.PlayFresh(OPEN_DONATE + "keys RightArrow\nkeys Joy1Right\nkeys RightArrow\nkeys RightArrow\n", "--platform", OUYA);
		GameObject chosen = GameObject.Find("DonatePopUp_06");
		// The chosen offer has scale 1 and the others 0.8. The confirm glyph sits at a fixed
		// offset from the chosen offer's world position.
		Assert.Equal(new Vector3(1f, 1f, 1f), chosen.transform.localScale);
		Assert.Equal(new Vector3(0.8f, 0.8f, 1f), GameObject.Find("DonatePopUp_03").transform.localScale);
		Assert.Equal(chosen.transform.position - new Vector3(48f, 142f, 0.1f), GameObject.Find("OUYA_Btn_Confirm").transform.position);

		GameRun.PlayFresh(OPEN_DONATE + "keys LeftArrow\nkeys Joy1Left\nkeys LeftArrow\n", "--platform", OUYA);
		Assert.Equal(new Vector3(1f, 1f, 1f), GameObject.Find("DonatePopUp_01").transform.localScale);
	}

	[Fact]
	public void AnUnpaidPurchaseShowsTheErrorAndBackLeadsToTheMainMenu()
	{
		// Return buys the chosen offer and the unpaid store answers with an error. Pad 1's button
		// 1 then goes back to the main menu.
		string output = GameRun.PlayFresh(OPEN_DONATE + "keys Return\nshow\nkeys Joystick1Button1\nwait 2\n", "--platform", OUYA);
		Assert.Contains("[scene] DonateMenu", output);
		Assert.Contains("ThankYouText (640,360,-5) text=\"An Error \n occured.\"", output);
		Assert.EndsWith("[scene] MainMenu\n[audio] MusicSource play MainMenu\n", output.Replace("\r", ""));
		// An unpaid answer leaves the flag at 0, so the donation offer is still shown.
		Assert.Equal(0, PlayerPrefs.GetInt("SCIFI_MADE_DONATE"));
		Assert.True(GameManager.Instance.ShowDonationPopUp());
	}

	[Fact]
	public void APaidAnswerThanksCountsTheDonationAndEndsTheDonationOffer()
	{
		// The listener and AnswerPaid are static, so the store keeps them across runs until they
		// are taken back off.
		Buyer buyer = new Buyer();
		OuyaSDK.registerPurchaseListener(buyer);
		OuyaSDK.AnswerPaid = true;
		try
		{
			GameRun.PlayFresh("wait 5\nclick MainMenuDonationSprite\nwait 2\nkeys LeftArrow\nkeys JoystickButton0\n", "--platform", OUYA);
		}
		finally
		{
			OuyaSDK.AnswerPaid = false;
			OuyaSDK.unregisterPurchaseListener(buyer);
		}
		// Exactly one purchase succeeded, and it was for the offer chosen after one step to the
		// left.
		Assert.Equal(new[] { "donation_05" }, buyer.Bought);
		Assert.Equal(new Vector3(640f, 360f, -5f), GameObject.Find("ThankYou_PopUp").transform.position);
		Assert.Null(GameObject.Find("DonatePopUps"));
		Assert.Equal(1, PlayerPrefs.GetInt("SCIFI_MADE_DONATE"));

		// Play without a fresh prefs file, so this run reads the flag the paid answer saved.
		GameRun.Play("wait 5\n", "--platform", OUYA);
		Assert.False(GameManager.Instance.ShowDonationPopUp());
	}
}
