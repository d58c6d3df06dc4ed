// Stand-in for the weapon component of the first-person controller kit: only the ownership flag
// that Unlok_Wepons sets.
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    public bool haveWeapon;
}
