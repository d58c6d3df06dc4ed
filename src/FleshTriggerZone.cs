using UnityEngine;

public class FleshTriggerZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Any collider tagged "Flesh" entering this trigger fails the level through the shared
    /// GameManager.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Flesh")
        {
            GameManager.Instance.levelfail();
            Debug.Log("Flesh");
            
        }
    }
}
