/*
 * Each frame sets both look sensitivities on the "Sniper" object's MouseLockMap2: 0.1 while the
 * gun is zoomed, otherwise 0.55, which Start also sets. The object is looked up by name, and
 * GameObject.Find returns null if it is absent.
 */
using UnityEngine;

public class Zooming : MonoBehaviour {
    public Gun gunZooming;
	// Use this for initialization
	void Start () {
        GameObject.Find("Sniper").GetComponent<MouseLockMap2>().sensitivityX = 0.55f;
        GameObject.Find("Sniper").GetComponent<MouseLockMap2>().sensitivityY = 0.55f;

    }
	
	// Update is called once per frame
	void Update () {
        if (gunZooming.Zooming)
        {
            GameObject.Find("Sniper").GetComponent<MouseLockMap2>().sensitivityX = 0.1f;
            GameObject.Find("Sniper").GetComponent<MouseLockMap2>().sensitivityY = 0.1f;
        }
        else {
            GameObject.Find("Sniper").GetComponent<MouseLockMap2>().sensitivityX = 0.55f;
            GameObject.Find("Sniper").GetComponent<MouseLockMap2>().sensitivityY = 0.55f;
        }
        
	}

   
}
