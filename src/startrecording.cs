using UnityEngine;

public class startrecording : MonoBehaviour {

	// Use this for initialization
	void Awake ()
	{
		// Recording starts only if Everyplay is ready at Awake; it is not tried again.
		if(Everyplay.IsReadyForRecording())
			Everyplay.StartRecording();
	}
}
