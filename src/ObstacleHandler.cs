using UnityEngine;

/// <summary>
/// An obstacle group; its OBSTACLE_GENERATE trigger brings the obstacles in with their drop sound.
/// </summary>
public class ObstacleHandler : MonoBehaviour {

	public GameObject [] obstacles;

	public void EnableObstacles () {
		for(int i = 0 ; i < obstacles.Length ; i++)
		{
			obstacles[i].SetActive(true);
			if(obstacles[i].tag == "SPIKE")
				GameSoundHandler.SpikeDrop_Sound();
			else
				GameSoundHandler.StoneDrop_Sound();
		}
	}
}
