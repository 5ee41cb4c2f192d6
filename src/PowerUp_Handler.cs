using UnityEngine;

/// <summary>
/// Power-up state read by Bird; cleared when each level scene loads, so a shield or small bird
/// left on at the end of one level does not carry into the next.
/// </summary>
public class PowerUp_Handler : MonoBehaviour {

	public static bool isShieldPower;
	public static bool smallpower;

	void Awake () {
		isShieldPower = false;
		smallpower = false;
	}
}
