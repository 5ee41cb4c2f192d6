/*
 * Moves the camera after the bird, keeping a lead Diff ahead of it and a quarter of its height,
 * and ends the run when the bird falls too far behind; after a win it tracks 1.5 units ahead for
 * 1000 frames.
 */
using UnityEngine;

public class CameraLerp : MonoBehaviour {

	public Transform target;
	Vector3 targetPosition;
	float Diff; 
	int counter;
	float smoothTime = 0.1F;
	private Vector3 velocity = Vector3.zero;
	float DieDistance = 10f;
	
	// Use this for initialization
	void Start () {
		float aspectRatio = (float)Screen.width / Screen.height;
		// The loss distance scales with screen shape: 16:9 gives about 1.78 × 5.5 ≈ 9.8 units.
		DieDistance = aspectRatio * 5.5f;
		Diff = 0.36f;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (Game_Static_Handler.CanPlay && Game_Static_Handler.CantakeInput) {
			if (target.position.x - transform.position.x > -1)
			{	
				// The lead grows 0.0035 × SpeedFactor per frame up to 0.65 while the bird is less
				// than one unit behind, and shrinks toward 0.25 otherwise.
				if (Diff < 0.65f)	
					Diff += 0.0035f * Game_Static_Handler.SpeedFactor;
			}
			else
			{
				if(target.position.x > -5 && transform.position.x - target.position.x > DieDistance)
				{	target.GetComponent<Bird>().GameOver("lose");				
			     } 
				 else if(Diff > 0.25f)
					Diff -= 0.0035f * Game_Static_Handler.SpeedFactor;
			}
					
			targetPosition = new Vector3(target.transform.position.x + Diff , target.position.y / 4 , -10 );
		    // Dividing by SpeedFactor tightens following at speed: SpeedFactor 2 gives 0.05 s.
		    transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime /Game_Static_Handler.SpeedFactor );
       }
		
		else if(Game_Static_Handler.isWin)
		{	if(counter++ < 1000)
			{	targetPosition = new Vector3( target.transform.position.x + 1.5f  , target.position.y / 4 , -10 );
		   		transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime  );
			}
		}
	} 
} 
