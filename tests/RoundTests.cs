using System.IO;
using UnityEngine;
using Xunit;

public class RoundTests
{
	const string ToArena = "wait 5\nclick MainMenu_SinglePlayerButtonSprite\nclick IngameSettingsPopUp_OkButton\nwait 2\nclick RulesMenu_ContinueButtonSprite\nwait 2\n"
		+ "click WeaponsMenu_ContinueButtonSprite\nwait 2\nclick Character_01\nclick CharacterSelection_ContinueButtonSprite\nwait 75\nwait 183\nwait 70\n";

	static void Hold(int frames, params KeyCode[] keys)
	{
		Input.SetHeld(keys);
		Host.Frames(frames);
		Input.SetHeld(new KeyCode[0]);
		Host.Frame();
	}

	[Fact]
	public void Explore()
	{
		StringWriter log = new StringWriter();
		foreach (int w in new int[] { 1, 2, 3, 4, 5, 6, 7 })
		{
			string output = GameRun.PlayFresh(ToArena, "--seed", "3");
			Host.Out = log;
			IngameLogic logic = IngameLogic.Instance;
			IngamePlayer p1 = logic.GetPlayer(0);
			log.WriteLine("=== weapon " + w + " alive " + logic.GetNumberOfPlayersAlive());
			p1.ForcePosition(new Vector2(600, 200));
			logic.GetPlayer(1).ForcePosition(new Vector2(700, 200));
			logic.GetMonster().GetAccordingGameObject().transform.position = new Vector3(1100, 600, 0);
			p1.CollectWeapon(w);
			try {
				Hold(2, KeyCode.RightArrow);
				Hold(3, KeyCode.Space);
				Host.Frames(2);
				Hold(20, KeyCode.Space);
				Host.Show();
				Host.Frames(60);
				Hold(3, KeyCode.Space);
				Host.Show();
				Host.Frames(300);
				Host.Show();
			} catch (System.Exception e) { log.WriteLine("EXC " + e); }
		}
		File.WriteAllText("/tmp/run-arena/explore.txt", log.ToString());
	}
}
