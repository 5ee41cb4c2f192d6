using UnityEngine;

/// <summary>
/// Referenced by TutorialManager, which calls nothing on it.
/// </summary>
public class PauseHandler : MonoBehaviour {
}
