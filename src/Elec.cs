/*
 * Beam weapon. The counted beam is the clone directly under a container, named Elec(Clone).
 * Objects whose grandparent is a container take the tag too, and those named Elec Up or Elec Down
 * turn 90 or -90 degrees. Each moves right at speed in its own frame. Hitting a BreakableBlock
 * destroys the block, spawns RockFragments as a child, and freezes and hides the beam until the
 * fragments are gone.
 */
using UnityEngine;

public class Elec : MonoBehaviour
{
    public GameObject RockFragments;
    public bool createdChild;
    public float speed=.9f;
    void Start()
    {
        // Only a direct child of a container is counted; an object one level deeper gets only the
        // tag.
        if(transform.parent.name=="Container1"){ gameObject.tag="Elec1"; MegamanBasics.bulletsOnScreen1++;}
        if(transform.parent.name=="Container2"){ gameObject.tag="Elec2"; MegamanBasics.bulletsOnScreen2++;}
        if(transform.parent.parent.name=="Container1"){ gameObject.tag="Elec1";}
        if(transform.parent.parent.name=="Container2"){ gameObject.tag="Elec2";}
        if(tag=="Elec1"){
            transform.rotation=GameObject.Find("Megaman1").transform.rotation;}
        if(tag=="Elec2"){
            transform.rotation=GameObject.Find("Megaman2").transform.rotation;}
        if(gameObject.name=="Elec Up"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, 90));}
        if(gameObject.name=="Elec Down"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, -90));}
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.right*speed);
        // Once the beam has hit a block its sprite is hidden. Bounds and weapon checks stop then,
        // so the fragments can finish. A counted beam removed here while it still has children is
        // uncounted here; one with none is uncounted below.
        if(tag=="Elec1"&& GetComponent<SpriteRenderer>().enabled){
            if(transform.position.y>13 || transform.position.y<-13 || transform.position.x<-51.5f 
                || transform.position.x>51.5f || MegamanBasics.weaponChoice1 != 8){
                if(name=="Elec(Clone)" && transform.childCount > 0){ MegamanBasics.bulletsOnScreen1--;}
                Destroy(gameObject);}
        }
        if(tag=="Elec2"&& GetComponent<SpriteRenderer>().enabled){
            if(transform.position.y>13 || transform.position.y<-13|| transform.position.x<-51.5f 
                || transform.position.x>51.5f || MegamanBasics.weaponChoice2 != 8){
                if(name=="Elec(Clone)" && transform.childCount > 0){ MegamanBasics.bulletsOnScreen2--;}
                Destroy(gameObject);}
        }
        // The counted beam is uncounted and removed once it has no children left.
        if(name=="Elec(Clone)" && transform.childCount == 0){
            if(tag=="Elec1"){ MegamanBasics.bulletsOnScreen1--;}
            if(tag=="Elec2"){ MegamanBasics.bulletsOnScreen2--;}
            Destroy(gameObject);
        }
        // A beam that broke a block waits for its fragment child to disappear, then removes
        // itself.
        if(transform.childCount == 0 && createdChild){Destroy(gameObject);}
    }
    void OnTriggerEnter2D(Collider2D coll){
        // createdChild keeps a later block contact from spawning fragments a second time.
        if(coll.gameObject.tag=="BreakableBlock" && !createdChild){
            Destroy(coll.gameObject);
            createdChild = true;
            Instantiate(RockFragments, new Vector3(transform.position.x, transform.position.y), 
                        transform.rotation, transform);
            GetComponent<Collider2D>().enabled = false;
            GetComponent<SpriteRenderer>().enabled = false;
            // Speed 0 and a frozen body keep the hidden beam, and so its fragment child, at the
            // hit point.
            GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            speed = 0;
        }
    }
}
