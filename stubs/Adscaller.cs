// Stand-in for the ad service that GameManager calls: there is no ad network here, so each call
// prints which ad would show.
using UnityEngine;

public class Adscaller : MonoBehaviour
{
    public static Adscaller instance;

    void Awake()
    {
        instance = this;
    }

    public void on_pause_AD()
    {
        Debug.Log("Ad: pause");
    }

    public void on_fail_sucess_commercial_AD()
    {
        Debug.Log("Ad: level fail/success commercial");
    }
}
