/*
 * A player's shot: the name of its parent container picks the player, whose on-screen total it
 * raises and whose rotation it copies. Each frame it moves along its right axis. Once out of
 * bounds, or once that player's weapon choice leaves 4, it lowers the total and removes itself.
 */
using UnityEngine;

public class Ice : MonoBehaviour
{

	// Use this for initialization
	void Start () {
		if (transform.parent.name == "Container1") {
			gameObject.tag = "Ice1";
		}
		if (transform.parent.name == "Container2") {
			gameObject.tag = "Ice2";
		}
		if (tag == "Ice1") {
			MegamanBasics.bulletsOnScreen1++;
		transform.rotation = GameObject.Find ("Megaman1").transform.rotation;
		}
		if (tag == "Ice2") {
			MegamanBasics.bulletsOnScreen2++;
		transform.rotation = GameObject.Find ("Megaman2").transform.rotation;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Translate works in local space, so the rotation copied in Start sets the direction of
		// travel.
		transform.Translate (Vector2.right * 0.6f);
		if (tag == "Ice1") {
			if (transform.position.y > 13 || transform.position.y < -13 || transform.position.x < -51.5 || transform.position.x > 51.5 || MegamanBasics.weaponChoice1 != 4) {
				MegamanBasics.bulletsOnScreen1--;
				Destroy (this.gameObject);
			}
		}
		if (tag == "Ice2") {
			if (transform.position.y > 13 || transform.position.y < -13 || transform.position.x < -51.5 || transform.position.x > 51.5 || MegamanBasics.weaponChoice2 != 4) {
				MegamanBasics.bulletsOnScreen2--;
				Destroy (this.gameObject);
			}
		}

	}
}
