using UnityEngine;

/// <summary>
/// Stores the furthest checkpoint the bird passed before it lost; a checkpoint retry reloads the
/// level with "CheckPointRetrive" at 1, and the bird then starts at that checkpoint.
/// </summary>
public class CheckPoint_Handler : MonoBehaviour {

	public Transform [] checkPoints;
	static CheckPoint_Handler instance;
	// Kept across the reload of the level.
	static int storedCheckPoint;

	void Start () {
		if(instance == null){
			instance = this;
		}
		if(PlayerPrefs.GetInt("CheckPointRetrive" , 0) == 1)
			GameObject.Find("Bird").transform.position = checkPoints[storedCheckPoint].position;
	}

	public static void CheckForCheckPoint () {
		float birdX = GameObject.Find("Bird").transform.position.x;
		int furthest = -1;
		for(int i = 0 ; i < instance.checkPoints.Length ; i++)
		{
			float x = instance.checkPoints[i].position.x;
			if(birdX >= x && (furthest < 0 || x > instance.checkPoints[furthest].position.x))
				furthest = i;
		}

		if(furthest >= 0)
		{
			storedCheckPoint = furthest;
			PlayerPrefs.SetInt("CheckPointRetrive" , 1);
		}
		else
			PlayerPrefs.SetInt("CheckPointRetrive" , 0);
	}
}
