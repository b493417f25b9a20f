/*
 * Once 7 enemies are dead (waves one and two cleared) and GameStart's isopen is false, rotates the
 * two doors 90 degrees apart a single time; open stops the rotation repeating.
 */
using UnityEngine;

public class OpeningDoor : MonoBehaviour {

    public Transform leftDoor;
    public Transform rightDoor;

    public bool open;
	// Use this for initialization
	void Start () {
        open = false;
	}
	
	// Update is called once per frame
	void Update () {
        DoorOpen();
    }

    public void DoorOpen(){
        // Finds "WaveSequenceManager" by name each frame; GameObject.Find returns null if it is
        // absent.
        if (!GameObject.Find("WaveSequenceManager").GetComponent<GameStart>().isopen && DamageManager.deadEnemies >= 7 && open == false) {

            leftDoor.Rotate(0, -90, 0);
            rightDoor.Rotate(0, 90, 0);
            open = true;
        } 
    }
}
