using UnityEngine;

/// <summary>
/// Turns this object to face the target only while its iMove reports firing.
/// </summary>
public class LookingAt : MonoBehaviour
{
    iMove imove;
    public Transform target;
	// Use this for initialization
	void Start () {
        imove = GetComponent<iMove>();
	}
	
	// Update is called once per frame
	void Update () {
        if (imove.isFiring)
        {
            transform.LookAt(target);
        }
	}
}
