/*
 * Shows a short tip sequence in this object's GUIText as a coroutine: the score, then a speed-up
 * notice if asked, then the chosen game's controls, each lasting a third of a wait time set by
 * difficulty.
 */
using UnityEngine;
using System.Collections;

public class Tooltipper : MonoBehaviour {
	public IEnumerator TextSequence(int score, int chosengame, int difficulty, bool increase) {
		// Difficulty 1 gives 10/3 seconds and 2 gives 2.5; any other value keeps 5, so each step
		// lasts 5/3 seconds.
		float waittime = 5f;
		if(difficulty==1)
			waittime = 3.3333333f;
		else if(difficulty==2)
			waittime = 2.5f;
		GUIText tip = GetComponent<GUIText>();
		tip.text = "Score: " + score;
		yield return new WaitForSeconds(waittime/3);
		if(increase) {
			tip.text = "Speed up!";
			yield return new WaitForSeconds(waittime/3);
		}
		// A number outside -1 to 7 matches no case and leaves the score or speed-up text showing.
		switch(chosengame) {
			case -1:
				tip.text = "Space or click to pull the trigger. Each empty chamber wins a credit!";
				break;
			case 0:
				tip.text = "Press the mouse, pull the bear back and let go!";
				break;
			case 1:
				tip.text = "Click your moves and beat the monster!";
				break;
			case 2:
				tip.text = "Rudey Island!";
				break;
			case 3:
				tip.text = "A/D or the mouse to move, Space or click to shoot. Shoot every invader!";
				break;
			case 4:
				tip.text = "Hold the mouse to fly. Don't crash!";
				break;
			case 5:
				tip.text = "Move with the mouse, hold Space or the mouse to shoot. Shoot every ship!";
				break;
			case 6:
				tip.text = "Space or click to flip, W/S to walk. Reach the goal!";
				break;
			case 7:
				tip.text = "A/D to run, Space or click to jump. Reach the axe!";
				break;
		}
	}
}
