// Stand-in for the feedback-mail plugin: opens a mail with a feedback subject through the engine.
using UnityEngine;

public static class AGameUtils {
	public static void SendFeedbackMail () {
		Application.OpenURL ("mailto:?subject=Feedback");
	}
}
