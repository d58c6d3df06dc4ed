using UnityEngine;

/// <summary>
/// Marks each weapon as owned when its saved "gun" flag is 1; index i must match the order used by
/// the shop's guns array.
/// </summary>
public class Unlok_Wepons : MonoBehaviour
{
    public GameObject[] wapons;

    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < wapons.Length; i++)
        {
            if (PlayerPrefs.GetInt("gun" + i) == 1)
            {
                wapons[i].GetComponent<WeaponBehavior>().haveWeapon = true;
            }
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
