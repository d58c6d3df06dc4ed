using UnityEngine;

/// <summary>
/// Holds a count and a hand reference set in the inspector; no logic of its own.
/// </summary>
public class enemyparent : MonoBehaviour {
    public int count;

    public GameObject hand;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
