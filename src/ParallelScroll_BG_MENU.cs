/*
 * Animates the menu backdrop: three layers scroll their texture offsets by fixed per-frame steps
 * scaled by speedFactor, the object slides right at 2 units per second in LateUpdate, and ChangeBG
 * picks a trio of textures from BGList by the highest unlocked level. Offsets are written on
 * sharedMaterial, while ChangeBG assigns textures through material.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParallelScroll_BG_MENU : MonoBehaviour {
	
	public Transform BG1 ;
	public Transform BG2 ;
	public Transform BG3 ;
	private float counter;
	private float BG1_Offset;
	private float BG2_Offset;
	private float BG3_Offset;
	public Texture2D BG1_Image;
	public Texture2D BG2_Image;
	public Texture2D BG3_Image;
	private Transform _camTransform;
	public float speedFactor;
	public List<Texture2D> BGList;
	
	// Use this for initialization
	void Start () {

		BG1_Offset = 0;
		BG2_Offset = 0;
		BG3_Offset = 0;
		
		BG1.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", Vector2.zero);
		BG2.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", Vector2.zero);
		BG3.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex" , new Vector2(-0.25f , 0f));
		ChangeBG ();
	} 
	
	// Update is called once per frame
	void Update () {
		
		// Steps are per frame, not per second, so scrolling speed follows frame rate; with
		// speedFactor 1, BG1 wraps after 1112 frames.
		BG1_Offset += 0.0009f * speedFactor;
		
		if (BG1_Offset > 1)
			BG1_Offset = 0;
		
		BG1.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2( BG1_Offset, 0f));
		
		// BG2 runs backward at 0.45 of BG1's step, so its wrap test checks -1; BG3 runs at 0.025
		// of the step.
		BG2_Offset += 0.0009f * speedFactor * -0.45f;
		
		if (BG2_Offset < -1)
			BG2_Offset = 0;
		
		BG2.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2( BG2_Offset, 0f));
		
		BG3_Offset += 0.0009f * speedFactor * 0.025f;
		
		if (BG3_Offset > 1)
			BG3_Offset = 0;
		
		BG3.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector2( BG3_Offset, 0f));
		
	}
	
	void LateUpdate () {
		transform.Translate(Vector3.right * Time.deltaTime * 2);
	}
	
	public void ChangeBG () {
		
		// Integer division groups levels by fives as the locations do: levels 1-5 (and 0, never
		// saved) give case 1, 6-10 give case 2 and so on up to 25.
		switch((PlayerPrefs.GetInt("maxUnlockedLevel") - 1) / 5 + 1) {
		// Case k reads BGList indices 3(k-1) to 3k-1, so case 5 needs 15 textures; levels of 26 or
		// more hit default and keep the current textures.
		case 1:
			// Renderer.material gives this renderer its own material copy, so the swap leaves the
			// shared asset unchanged.
			BG1.GetComponent<Renderer>().material.mainTexture = BGList[0];
			BG2.GetComponent<Renderer>().material.mainTexture = BGList[1];
			BG3.GetComponent<Renderer>().material.mainTexture = BGList[2];
			break;
			
		case 2:
			BG1.GetComponent<Renderer>().material.mainTexture = BGList[3];
			BG2.GetComponent<Renderer>().material.mainTexture = BGList[4];
			BG3.GetComponent<Renderer>().material.mainTexture = BGList[5];
			break;
			
		case 3:
			BG1.GetComponent<Renderer>().material.mainTexture = BGList[6];
			BG2.GetComponent<Renderer>().material.mainTexture = BGList[7];
			BG3.GetComponent<Renderer>().material.mainTexture = BGList[8];
			break;
			
		case 4:
			BG1.GetComponent<Renderer>().material.mainTexture = BGList[9];
			BG2.GetComponent<Renderer>().material.mainTexture = BGList[10];
			BG3.GetComponent<Renderer>().material.mainTexture = BGList[11];
			break;
			
		case 5:
			BG1.GetComponent<Renderer>().material.mainTexture = BGList[12];
			BG2.GetComponent<Renderer>().material.mainTexture = BGList[13];
			BG3.GetComponent<Renderer>().material.mainTexture = BGList[14];
			break;
			
		default:
			//nothing to do
			break;
		}
	}
}
