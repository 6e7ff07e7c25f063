using UnityEngine;

public class Ingame_AdditionalLogic : MonoBehaviour {
	public Ingame_AdditionalLogic () {}

	// Use this for initialization
	public void Start () {
		// Level setup runs from Start, so it happens once when the scene starts.
		IngameLogic.Instance.SetupLevel ();
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
