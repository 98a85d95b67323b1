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
    /// The object stays active only when the android flag is set.
    /// </summary>
    void Start ()
    {
        gameObject.SetActive(android);
    }
}
