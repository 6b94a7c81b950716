using UnityEngine;

public class RockFragments : MonoBehaviour
{
    public float speed = .9f;

    // Use this for initialization
    void Start()
    {
        transform.rotation = Quaternion.Euler(new Vector2(0, 0));

        //Resets tags for all the fragments
        if (transform.parent.parent.parent.name == "Container1" || transform.parent.parent.tag == "Elec1")
        {
            gameObject.tag = "Guts1";
        }
        if (transform.parent.parent.parent.name == "Container2" || transform.parent.parent.tag == "Elec2")
        {
            gameObject.tag = "Guts2";
        }
        // This overwrites the zero rotation set above, so fragments start from the parent block's
        // facing.
        transform.rotation = transform.parent.rotation;
        if (this.name == "RockFragments1")
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y * 180f, 20f));
        }
        if (this.name == "RockFragments2")
        {
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y * 180f, 30f));
        }
    }

    // Update is called once per frame
    void Update()
    {
        //Rock fragment move speed
        transform.Translate(Vector2.right * speed);

        //Destroy rock fragments whent hey move off the screen (based on their tag, the layers on the
        //edges of the screen)
        if (this.tag == "Guts1")
        {
            // The arena bounds are y from -13 to 13 and x from -51.5 to 51.5; anything outside is
            // removed.
            if (transform.position.y > 13 || transform.position.y < -13 || transform.position.x < -51.5 || transform.position.x > 51.5)
            {
                Destroy(this.gameObject);
            }
        }
        if (this.tag == "Guts2")
        {
            if (transform.position.y > 13 || transform.position.y < -13 || transform.position.x < -51.5 || transform.position.x > 51.5)
            {
                Destroy(this.gameObject);
            }
        }

        //makes sure there are no empty holders left in the heirarchy
        if (this.name == "RockFragments(Clone)" && transform.childCount == 0)
        {
            Destroy(this.gameObject);
        }

    }
}
