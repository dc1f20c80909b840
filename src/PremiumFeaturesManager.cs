using UnityEngine;

/// <summary>
/// Persistent singleton; only the first instance survives scene loads, later copies destroy
/// themselves in Awake.
/// </summary>
public class PremiumFeaturesManager : MonoBehaviour {

    [Header ("Check to enable premium features (require EasyMobile plugin)")]
    public bool enablePremiumFeatures = true;
    public static PremiumFeaturesManager Instance { get; private set; }   // singleton

    void Awake()
    {
        if (Instance) // singleton
        {
            // Destroy this instance if another PremiumFeaturesManager instance has been initialized.
            Destroy(this.gameObject);
            // Return so nothing else runs on an object already queued for destruction.
            return;
        }
        else
        {
            // Setup the singleton instance
            Instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }
}
