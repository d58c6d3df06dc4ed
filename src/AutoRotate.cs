using UnityEngine;

public class AutoRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	/// <summary>
	/// Degrees added per frame on each axis, so the spin speed depends on frame rate.
	/// </summary>
	public Vector3 rotationSpeed;
	// Update is called once per frame
	void Update () {
		// Rotates in local space every frame with no deltaTime scaling.
		transform.Rotate(rotationSpeed);
	}
}
