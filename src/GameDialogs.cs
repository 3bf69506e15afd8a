using UnityEngine;

/// <summary>
/// The level's dialogs, on the main camera: success, game over, time up and pause.
/// </summary>
public class GameDialogs : MonoBehaviour {
	public GameObject success_dialog;
	public GameObject gameover_dialog;
	public GameObject timesup_dialog;
	public GameObject pause_dialog;

	public void Dia_Success () {
		success_dialog.SetActive(true);
	}

	public void Dia_GameOver () {
		gameover_dialog.SetActive(true);
	}

	public void Dia_TimesUp () {
		timesup_dialog.SetActive(true);
	}

	public void Dia_Paused (bool show) {
		pause_dialog.SetActive(show);
	}
}
