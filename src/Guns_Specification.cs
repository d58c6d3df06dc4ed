using UnityEngine;

/// <summary>
/// Per-gun stats shown in the shop; price is in the same units as the saved Total_Cash.
/// </summary>
public class Guns_Specification : MonoBehaviour
{
    public float bullets; //Finite Bullets
    public float reloadTime; // Gun Reload Time
    public float damage; // Gun Damage
    public int price;//Gun Price
}
