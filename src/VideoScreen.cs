/*
 * Plays an intro movie, with or without sound according to the Sound preference (default on), then
 * loads Level_01_1.
 */
using UnityEngine;

public class VideoScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("Sound",1) == 1)
		Handheld.PlayFullScreenMovie("WithSound.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		else
		Handheld.PlayFullScreenMovie("WithOutSound.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.Fill);
		Application.LoadLevel("Level_01_1");
	}
}
