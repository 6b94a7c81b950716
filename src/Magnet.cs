/*
 * Chained beam segments for either player: each segment joins player 1 or 2 through layer 8 or 9
 * and counts itself in that player's static total. After two frames it spawns the next segment as
 * its own child while the fire key is held and the total is under 10. A segment follows its
 * player's height until the key is released, flickers by toggling its sprite, and is destroyed
 * after four seconds or out of bounds.
 */
using UnityEngine;
using System.Collections;

public class Magnet : MonoBehaviour {
	public static int magnetBeams1 = 0;
	public static int magnetBeams2 = 0;
	public bool shooting = true;
	public GameObject MagnetB;

	public IEnumerator SpawnMagnet(){
		yield return new WaitForEndOfFrame ();
		yield return new WaitForEndOfFrame ();
		// && binds tighter than ||, so each player's layer, count and key are tested together.
		if (gameObject.layer == 8 && magnetBeams1 < 10 && Input.GetKey(KeyCode.RightControl) || gameObject.layer == 9 && magnetBeams2 < 10 && Input.GetKey(KeyCode.G)) {
			Instantiate (MagnetB, transform);
		}
		yield return new WaitForSeconds (4);
		Destroy (this.gameObject);
			}
	void Start () {
		// Checking the parent's layer lets a child segment take the player of the segment that
		// spawned it.
		if (transform.parent.gameObject.layer == 8 || transform.parent.name == "Container1") {
			gameObject.layer = 8;
			magnetBeams1++;
		transform.rotation = GameObject.Find ("Megaman1").transform.rotation;
		} 
		if (transform.parent.gameObject.layer == 9 || transform.parent.name == "Container2") {
			gameObject.layer = 9;
			magnetBeams2++;
		transform.rotation = GameObject.Find ("Megaman2").transform.rotation;
		}
		StartCoroutine ("SpawnMagnet");
		if (transform.parent.name != "Container1" && transform.parent.name != "Container2") {
			transform.localPosition = new Vector3 (0.0156f, transform.localPosition.y);
		} else {
			// A segment placed in a container starts a new chain, so the count it just raised is
			// reset to 1.
			if (transform.parent.name == "Container1") {
				magnetBeams1 = 1;
			}
			if (transform.parent.name == "Container2") {
				magnetBeams2 = 1;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (shooting) {
			if (gameObject.layer == 8) {
				if (Input.GetKey (KeyCode.RightControl) && magnetBeams1 < 10) {
					transform.position = new Vector3 (transform.position.x, GameObject.Find ("Megaman1").transform.position.y);
				} else {
					shooting = false;
				}
			}
			if (gameObject.layer == 9) {
				if (Input.GetKey (KeyCode.G) && magnetBeams2 < 10) {
					transform.position = new Vector3 (transform.position.x, GameObject.Find ("Megaman2").transform.position.y);
				} else {
					shooting = false;
				}
			}
		}
		if (GetComponent<SpriteRenderer> ().enabled) {
			GetComponent<SpriteRenderer> ().enabled = false;
		} else
			GetComponent<SpriteRenderer> ().enabled = true;
		// The beam is removed at |x| > 51.5, the bound the other shots use.
		if (transform.position.x > 51.5f || transform.position.x < -51.5f || transform.position.y > 13 || transform.position.y < -13) {
			Destroy (this.gameObject);
		}
	}
}
