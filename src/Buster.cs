using UnityEngine;

public class Buster : MonoBehaviour
{
    // Set once a hit has counted the shot down, so Update does not count it again.
    bool hit;

    void Start()
    {
        // The owner comes from the parent container's name. The counters and the opponent check
        // depend on this tag.
        if(transform.parent.name=="Container1"){ gameObject.tag="Buster1";}
        if(transform.parent.name=="Container2"){ gameObject.tag="Buster2";}
        if(tag=="Buster1"){
            MegamanBasics.bulletsOnScreen1++;
            // Rotation is copied so the forward Translate follows the shooter's facing.
            transform.rotation=GameObject.Find("Megaman1").transform.rotation;}
        if(tag=="Buster2"){
            MegamanBasics.bulletsOnScreen2++;
            transform.rotation=GameObject.Find("Megaman2").transform.rotation;}
    }

        // Update is called once per frame
    void Update()
    {
        // Moves 0.7 units per frame, so the speed depends on frame rate.
        transform.Translate(Vector2.right*.7f);
        if(tag=="Buster1" && !hit){
            if(transform.position.y>13 || transform.position.y<-13 || transform.position.x<-51.5f || transform.position.x>51.5f||MegamanBasics.weaponChoice1!=1){
                MegamanBasics.bulletsOnScreen1--;
                Destroy(gameObject);
            }
        }
        if(tag=="Buster2" && !hit){
            if(transform.position.y>13 || transform.position.y<-13|| transform.position.x<-51.5f || transform.position.x>51.5f||MegamanBasics.weaponChoice2!=1){
                MegamanBasics.bulletsOnScreen2--;
                Destroy(gameObject);
            }
        }
    }
    void OnCollisionEnter2D(Collision2D coll){
        if(gameObject.tag=="Buster1"){
            if(coll.gameObject.tag=="Megaman2"){
                MegamanBasics.bulletsOnScreen1--;
                // The counter drops now but destruction waits 0.1s; hit keeps Update from counting it again.
                hit=true;
                Destroy(gameObject, .1f);
            }
        }
        if(gameObject.tag=="Buster2"){
            if(coll.gameObject.tag=="Megaman1"){
                MegamanBasics.bulletsOnScreen2--;
                hit=true;
                Destroy(gameObject, .1f);
            }
        }
    }
}
