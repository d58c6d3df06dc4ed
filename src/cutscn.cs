/*
 * Plays a timed cutscene. Start shows butn and hides cf, then after 15 scaled seconds turns cam
 * off, hides butn and restores cf. offcam makes the same switch at once, so the button can skip
 * the wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cutscn : MonoBehaviour {
    public GameObject cam;
    public GameObject butn;
    public GameObject cf;
	// Use this for initialization
	void Start () {
        StartCoroutine("cutsn");	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    IEnumerator cutsn()
    {
        butn.SetActive(true);
        cf.SetActive(false);
        yield return new WaitForSeconds(15);
        cam.SetActive(false);
        butn.SetActive(false);
        cf.SetActive(true);
    }
    public void offcam()
    {
        cam.SetActive(false);
        butn.SetActive(false);
        cf.SetActive(true);
    }
}
