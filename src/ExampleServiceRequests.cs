/*
 * Runs a touch test panel of on-screen buttons, each of which fires one request on a
 * ZaldaVoServices instance. Start creates the service object, names the response handler object
 * for it and finds that handler so its results can be cleared. OnGUI rebuilds the whole panel on
 * every GUI pass, placing eighteen equal buttons in a six-column grid through IncrementPosition
 * and the x and y properties. A button's call runs only on the pass where that button reports a
 * click.
 */
using UnityEngine;

public class ExampleServiceRequests : MonoBehaviour {

	/// <summary>
	/// Created in Start, so OnGUI relies on Start having run before any button is pressed.
	/// </summary>
	ZaldaVoServices services;
	
	ExampleServiceResponseHandler handler;
	string[] downloadLabels = new string[]{
		"DownloadPackage",
		"DownloadResource"
	};
	
	string[] databaseInterfaceLabels = new string[]{
		"LeaderBoard_GetTop50",
		"LeaderBoard_GetRange",
		"LeaderBoard_GetNearest",
		"LeaderBoard_SaveScore",
		"Game_SaveState",
		"Game_LoadState",
		"Achievement_GetAllAchievements",
		"Achievement_SetAchievmentComplete",
		"Analytics_ApplicationEvent",
		"Analytics_StartGame",
		"Analytics_EndGame",
		"Analytics_GameEvent",
		"InAppPurchase_GetPurchasedItems",
		"InAppPurchase_GetItemsForPurchase",
		"InAppPurchase_PurchaseItem",
		"InAppPurchase_GetPurchasedItemURL",
	};
	
	void Start() {
		services = new ZaldaVoServices();
		services.SetResponseHandler("ExampleServiceResponseHandler");
		// Start needs a scene object with this exact name that carries this component; if either
		// is missing the lookup gives null and the ClearResults call below fails.
		handler = GameObject.Find("ExampleServiceResponseHandler").GetComponent("ExampleServiceResponseHandler") as ExampleServiceResponseHandler;
		handler.ClearResults();
	}
	
	/// <summary>
	/// Zero-based column and row of the next button; OnGUI resets both before laying out.
	/// </summary>
	int xi;
	int yi;
	/// <summary>
	/// Button size follows the screen on every OnGUI pass. On a 1280-wide screen, 1280 / 6 = 213.3,
	/// which rounds up to 214 pixels.
	/// </summary>
	int buttonWidth;
	int buttonHeight;
	
	
	/// <summary>
	/// Moves one cell right and wraps after column 5, so each row holds six buttons: after the
	/// sixth button xi goes back to 0 and yi becomes 1.
	/// </summary>
	private void IncrementPosition() {
		xi++;
		if (xi > 5) {
			xi = 0;
			yi++;
		}
	}	
	
	/// <summary>
	/// Pixel positions come from the cell indices, e.g. the seventh button has xi 0 and yi 1, so on
	/// a 720-high screen it sits at x 0, y 120.
	/// </summary>
	int x {
		get {
			return xi * buttonWidth;
		}
	}
	
	int y {
		get {
			return yi * buttonHeight;
		}
	}
	
	void OnGUI(){
		
		// OnGUI runs several times per frame for different GUI events, so the cursor must start at
		// the top-left each time or buttons would drift off screen.
		xi = 0;
		yi = 0;
		buttonWidth = (int) Mathf.Ceil(Screen.width / 6f);
		// Eighteen buttons fill three of the six rows, so the panel covers the top half of the
		// screen.
		buttonHeight = (int) Mathf.Ceil(Screen.height / 6f);
		
		// GUI.Button draws the button and returns true only on the pass that handles the click, so
		// each press sends one request.
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), downloadLabels[0])) {
			services.DownloadPackage("http://download.thinkbroadband.com/5MB.zip");
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), downloadLabels[1])) {
			services.DownloadResource("http://www.textfiles.com/100/914bbs.txt");
		}

		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[0])) {
			services.LeaderBoard_GetTop50();
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[1])) {
			services.LeaderBoard_GetRange(0,2);
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[2])) {
			services.LeaderBoard_GetNearest(7, true);
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[3])) {
			services.LeaderBoard_SaveScore(1234);
		}
		
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[4])) {
			byte[] state = new byte[]{0x00,0x01,0x02,0x03,0x04};
			services.Game_SaveState(state);
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[5])) {
			services.Game_LoadState();
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[6])) {
			services.Achievement_GetAllAchievements();
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[7])) {
			services.Achievement_SetAchievementComplete("test achievement");
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[11])) {
			services.Analytics_GameEvent("gameevent");
		}
	
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[12])) {
			services.InAppPurchase_GetPurchasedItems();
		}
		
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[13])) {
			services.InAppPurchase_GetItemsForPurchase();
		}
		
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[14])) {
			services.InAppPurchase_PurchaseItem("0");
		}
		
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), databaseInterfaceLabels[15])) {
			services.InAppPurchase_GetPurchasedItemURL("0");
		}
		
		IncrementPosition();
		
		// The last three buttons use literal labels rather than entries of the label arrays.
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "test JNI")) {
			services.TestJNI();
		}

		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "clear results")) {
			handler.ClearResults();
		}
		
		IncrementPosition();
		
		if (GUI.Button(new Rect(x, y, buttonWidth, buttonHeight), "exit")) {
			Application.Quit();
		}
		
		// Leaves the cursor one cell past the exit button; the next pass resets it anyway.
		IncrementPosition();
	}
	
	
}
