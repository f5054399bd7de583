// Stand-ins for the asset-store packages the scripts use: Unity Ads and the AppAdvisory ads manager (no ad
// network here: showing an ad writes a log line), and plain components for the car controller, the
// standard third-person control, the cutscene speed controller and the minimap marker, which the scripts
// only find, enable or remove. Vehicle physics, character control and the minimap are not rebuilt.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool? testMode;

        public static void Initialize(string gameId, bool testMode) => Advertisement.testMode = testMode;
        public static bool IsReady() => testMode != null;
        public static void Show() => Debug.Log($"Advertisement: would play a{(testMode == true ? " test" : "")} Unity ad");
    }
}

namespace AppAdvisory.Ads
{
    public class AdsManager
    {
        public static AdsManager instance = new AdsManager();

        public bool IsReadyInterstitial() => false;
        public void ShowInterstitial() => Debug.Log("AdsManager: would play an interstitial");
    }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonUserControl : MonoBehaviour { }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class PlayerCutsceneSpeedController : MonoBehaviour { }

public class MapMarker : MonoBehaviour { }
