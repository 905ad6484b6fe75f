using UnityEngine;

/// <summary>
/// Level timer on the level's camera: counts levelTime down while the game is neither paused nor
/// over, and shows the times-up dialog once at zero.
/// </summary>
public class TimeController : MonoBehaviour {

	public static bool isTimeOver, isGamePaused;
	public float levelTime = 60;

	void Start () {
		// Both are static, so the flags left by the previous level are cleared here.
		isTimeOver = false;
		isGamePaused = false;
	}

	void Update () {
		if (isTimeOver || isGamePaused) {
			return;
		}
		levelTime -= Time.deltaTime;
		if (levelTime <= 0) {
			levelTime = 0;
			isTimeOver = true;
			Camera.main.GetComponent<GameDialogs> ().Dia_TimesUp ();
		}
	}
}
