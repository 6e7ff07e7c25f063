/*
 * A debug screen that logs controller input as text. Each frame it polls controllers 1 to 16 and
 * appends a line for every accept or back press. Every 301 frames it adds a status line, and OnGUI
 * draws the whole log.
 */
using UnityEngine;
public class Screen_ControllerTest : MonoBehaviour {
	int frameCounter = 0;
	string inputText = string.Empty;
	
	public void Start() {
		
	}
	
	public void Awake() {
		inputText += "\n---------------------------------\n";
	}
	
	public void Update() {
		frameCounter++;
		if(frameCounter > 300){
		CheckControllers();
		frameCounter = 0;
		}
		for (int i=1;i<17;i++) {
			if (InputHelper.Instance.ControllerButtonAccept(i)) {
				inputText += "Accept: " + i.ToString() + "\n";
			}
			if (InputHelper.Instance.ControllerButtonBack(i)) {
				inputText += "Back: " + i.ToString() + "\n";
			}
		}
	}
	
	public void OnGUI() {
		GUI.Label(new Rect(10, 10, Screen.width-20,Screen.height-20),inputText);
	}
	
	void CheckControllers() {
		inputText += "Updating Controller Status\n";		
	}
}
