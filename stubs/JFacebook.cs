// Stand-in for the Facebook service that JFacebook fronts on a device: nothing is posted anywhere.
using UnityEngine;

public class JFacebook : MonoBehaviour
{
    public static JFacebook instance;

    void Awake()
    {
        instance = this;
    }

    public void PostMsg() => Debug.Log("facebook: a post was shared");
}
