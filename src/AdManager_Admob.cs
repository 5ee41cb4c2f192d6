/*
 * Declares an empty MonoBehaviour component with no fields or methods.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;



public class AdManager_Admob:MonoBehaviour{
}
