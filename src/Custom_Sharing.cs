/*
 * An empty MonoBehaviour with no fields or methods; attaching it adds no behavior.
 */
using UnityEngine;
using UnionAssets.FLE;
using UnityEngine.UI;
public class Custom_Sharing : MonoBehaviour {

}
