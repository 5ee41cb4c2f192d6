using UnityEngine;

/// <summary>
/// Shows the floating "+1" or "+5" where an egg was collected, then hides it again.
/// </summary>
public class NumberFlotter : MonoBehaviour {

	public GameObject One,Five;
	static NumberFlotter instance;

	void Start () {
		if(instance == null){
			instance = this;
		}
	}

	public static void Generate_One(Vector3 _pos){
		instance.Show(instance.One , _pos);
	}

	public static void Generate_Five(Vector3 _pos){
		instance.Show(instance.Five , _pos);
	}

	void Show (GameObject _number, Vector3 _pos) {
		_number.transform.position = _pos;
		_number.SetActive(true);
		Invoke("HideNumbers" , 0.5f);
	}

	void HideNumbers () {
		One.SetActive(false);
		Five.SetActive(false);
	}
}
