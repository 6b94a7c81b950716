/*
 * Straight fire shot. Start tags it by container, counts it on the owner's counter and copies the
 * owner's rotation. Update moves it 0.8 units right in its own frame each frame. Once it leaves
 * the arena or the owner's weapon is no longer 7, Update uncounts and removes it.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    void Start()
    {
        if(transform.parent.name=="Container1"){ gameObject.tag="Fire1";}
        if(transform.parent.name=="Container2"){ gameObject.tag="Fire2";}
        if(tag=="Fire1"){
            MegamanBasics.bulletsOnScreen1++;
            transform.rotation=GameObject.Find("Megaman1").transform.rotation;}
        if(tag=="Fire2"){
            MegamanBasics.bulletsOnScreen2++;
            transform.rotation=GameObject.Find("Megaman2").transform.rotation;}
    }

    // Update is called once per frame
    void Update()
    {
        // The step is per frame and not scaled by time, so the shot's speed follows the frame
        // rate.
        transform.Translate(Vector2.right*.8f);
        if(tag=="Fire1"){
            if(transform.position.y>13 || transform.position.y<-13 || transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice1!=7){
                MegamanBasics.bulletsOnScreen1--;
                Destroy(gameObject);
            }
        }
        if(tag=="Fire2"){
            if(transform.position.y>13 || transform.position.y<-13|| transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice2!=7){
                MegamanBasics.bulletsOnScreen2--;
                Destroy(gameObject);
            }
        }
    }
}
