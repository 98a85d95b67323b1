using UnityEngine;

public class PlatformObject : MonoBehaviour
{
    [SerializeField]
    private bool iOS;

    [SerializeField] 
    private bool android;

    [SerializeField] 
    private bool windows;

    /// <summary>
    /// The object stays active only when the flag for the current platform is set.
    /// </summary>
    void Start ()
    {
#if UNITY_IOS
        gameObject.SetActive(iOS);
#elif UNITY_ANDROID
        gameObject.SetActive(android);
#elif UNITY_STANDALONE_WIN || UNITY_WSA
        gameObject.SetActive(windows);
#else
        gameObject.SetActive(false);
#endif
    }
}
