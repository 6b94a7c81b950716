/*
 * Moves a thrown block along a fixed arc and, when it hits the other player or a terrain wall,
 * swaps it for rock fragments. Start tags the block by its container, copies that player's
 * rotation, then starts Throw, which steps the block once per fixed update. OnTriggerEnter2D stops
 * the movement, hides and freezes the block and parents a RockFragments copy to it. Update then
 * destroys the empty holder once those fragments have removed themselves.
 */
using UnityEngine;
using System.Collections;

public class ThrowBlock : MonoBehaviour
{
    //some stuff to make this work
    public bool createdChild = false;
    private IEnumerator coroutine = null;

    public GameObject RockFragments;

    //throw move pattern (coroutines!)

    public IEnumerator Throw ()
    {
        // Translate works in local space, so the Megaman rotation copied in Start decides which
        // way right points. The first three phases rise 4×0.45 + 13×0.2 = 4.4 units, then drop
        // 13×0.2 = 2.6, leaving the block 1.8 above its start before the open-ended fall.
        for (int i = 0; i < 4; i++)
        {
            transform.Translate(Vector2.right * .3f);
            transform.Translate(Vector2.up * .45f);

            yield return new WaitForFixedUpdate();
        }

        for (int i = 0; i < 13; i++)
        {
            transform.Translate(Vector2.right * .45f);
            transform.Translate(Vector2.up * .2f);

            yield return new WaitForFixedUpdate();
        }

        for (int i = 0; i < 13; i++)
        {
            transform.Translate(Vector2.right * .45f);
            transform.Translate(Vector2.down * .2f);

            yield return new WaitForFixedUpdate();
        }

        // The fall stops at y = -13, the same lower bound RockFragments uses. The coroutine then
        // ends without destroying the block.
        while (transform.position.y > -13f)
        {
            transform.Translate(Vector2.right * .3f);
            transform.Translate(Vector2.down * .45f);

            yield return new WaitForFixedUpdate();
        }
    }


    // Use this for initialization
    void Start()
    {
        //starts the move pattern once created
        coroutine = Throw();

        //sets up tag for parent and collison rules
        if (transform.parent.name == "Container1")
        {
            tag = "Guts1";
            transform.rotation = GameObject.Find("Megaman1").transform.rotation;
        }

        if (transform.parent.name == "Container2")
        {
            tag = "Guts2";
            transform.rotation = GameObject.Find("Megaman2").transform.rotation;
        }
        StartCoroutine("Throw");
    }

    // Update is called once per frame
    void Update()
    {
        //removes all empty object holders
        if (transform.childCount == 0 && createdChild == true)
        {
            Destroy(this.gameObject);
        }
    }

    //set up collisions w/ Terrain AND destroys and makes fragment pieces
    void OnTriggerEnter2D(Collider2D coll)
    {
        // The flag stops a second set of fragments from spawning if another trigger arrives before
        // the collider is disabled below.
        if (createdChild == false)
        {
            if ((this.tag == "Guts1" && coll.gameObject.tag == "Megaman2") ||
                (this.tag == "Guts2" && coll.gameObject.tag == "Megaman1") ||
                (coll.gameObject.tag == "Ground" || coll.gameObject.tag == "LWall" || coll.gameObject.tag == "RWall" ||
                coll.gameObject.tag == "DWall"))
            {
                createdChild = true;
                Instantiate(RockFragments, new Vector3(transform.position.x, transform.position.y), transform.rotation, this.transform);
                GetComponent<Collider2D>().enabled = false;
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
                StopAllCoroutines();


            }
        }
    }
}
