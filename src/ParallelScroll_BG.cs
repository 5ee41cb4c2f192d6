/*
 * Scrolls three background layers by shifting their shared materials' texture offsets at different
 * rates while play is on, and keeps the group at the camera's height plus 100. Because
 * sharedMaterial is written, every renderer using the same material scrolls too.
 */
using UnityEngine;

public class ParallelScroll_BG : MonoBehaviour {
	
	public Transform BG1 ;
	public Transform BG2 ;
	public Transform BG3 ;
	float counter;
	private float BG1_Offset;
	private float BG2_Offset;
	private float BG3_Offset;
	public Texture2D BG1_Image;
	public Texture2D BG2_Image;
	public Texture2D BG3_Image;
	private Transform _camTransform;
	
	// Use this for initialization
	void Start () {
		BG1.GetComponent<Renderer>().sharedMaterial.mainTexture = BG1_Image;
		BG2.GetComponent<Renderer>().sharedMaterial.mainTexture = BG2_Image;
		BG3.GetComponent<Renderer>().sharedMaterial.mainTexture = BG3_Image;
		_camTransform = Camera.main.transform;
		BG1_Offset = 0;
		BG2_Offset = 0;
		BG3_Offset = 0;
		BG1.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", Vector2.zero);
		BG2.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", Vector2.zero);
		// The -0.25 start for BG3 holds only until the first playing frame, which writes
		// BG3_Offset counted from 0.
		BG3.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex" , new Vector2(-0.25f , 0f));
	}
	
	// Update is called once per frame
	void Update () {
		if (Game_Static_Handler.CanPlay) {
			
			float SpeedFactor = Game_Static_Handler.SpeedFactor;
			
			// Offsets grow with seconds times SpeedFactor: at SpeedFactor 1, BG1 at 0.04 per
			// second passes 1 after 25 s, BG2 after 100 s and BG3 after 1000 s, each then
			// restarting at 0.
			BG1_Offset += Time.smoothDeltaTime * SpeedFactor * 0.04f;
			
			if (BG1_Offset > 1)
				BG1_Offset = 0;
			
			BG1.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2( BG1_Offset, 0f));
			
			BG2_Offset += Time.smoothDeltaTime * SpeedFactor * 0.01f;
			
			if (BG2_Offset > 1)
				BG2_Offset = 0;
			
			BG2.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2( BG2_Offset, 0f));
			
			BG3_Offset += Time.smoothDeltaTime * SpeedFactor * 0.001f;
			
			if (BG3_Offset > 1)
				BG3_Offset = 0;
			
			BG3.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2( BG3_Offset, 0f));
			
			transform.position = new Vector3(0f , _camTransform.position.y + 100, 0f);
		}
	}	
}
