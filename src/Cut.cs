/*
 * Boomerang blade thrown by a player. Start tags it by container and starts Throw. Throw counts
 * the blade on the owner's counter, copies the owner's rotation, flies an outward leg and a return
 * leg in world space, then homes on the owner. The blade is uncounted and removed when Update
 * finds it out of bounds or the weapon is no longer 2. It is also removed when OnTriggerEnter2D
 * sees it touch its owner after hit is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cut : MonoBehaviour
{
    /// <summary>
    /// Set when the blade turns back. Until then, touching the owner does not catch it.
    /// </summary>
    public bool hit;
    public IEnumerator Throw(){
        if(tag=="Cut1"){
            MegamanBasics.bulletsOnScreen1++;
            transform.rotation=GameObject.Find("Megaman1").transform.rotation;}
        if(tag=="Cut2"){
            MegamanBasics.bulletsOnScreen2++;
            transform.rotation=GameObject.Find("Megaman2").transform.rotation;}
        // Moves use Space.World, so direction comes from this test. A zero y component of the
        // copied rotation sends the blade right first; anything else sends it left.
        if(transform.rotation.y*transform.rotation.y==0){
            // Outward leg is 19 steps of 0.8, so 15.2 units out. It rises 0.3 on the 10 steps with
            // i from -9 to 0 and drops 0.3 on the other 9, ending 0.3 above its start. Each step
            // waits two end-of-frame yields.
            for(int i=-9; i<10; i++){
                transform.Translate(Vector2.right*.8f, Space.World);
                if(i<1){transform.Translate(Vector2.up*.3f, Space.World);}
                else{transform.Translate(Vector2.up*-.3f, Space.World);}
                yield return new WaitForEndOfFrame();yield return new WaitForEndOfFrame();
            }
            hit=true;
            // Return leg is 10 steps of 0.8, so 8 units back. It rises only at i = 0 and falls on
            // the other 9, ending 2.4 lower than the turn point.
            for(int i=0; i<10; i++){
                transform.Translate(Vector2.left*.8f, Space.World);
                if(i<1){transform.Translate(Vector2.up*.3f, Space.World);}
                else{transform.Translate(Vector2.up*-.3f, Space.World);}
                yield return new WaitForEndOfFrame();yield return new WaitForEndOfFrame();
            }
        }
        else{
            for(int i=-9; i<10; i++){
                transform.Translate(Vector2.left*.8f, Space.World);
                if(i<1){transform.Translate(Vector2.up*.3f, Space.World);}
                else{transform.Translate(Vector2.up*-.3f, Space.World);}
                yield return new WaitForEndOfFrame();yield return new WaitForEndOfFrame();
            }
            hit=true;
            for(int i=0; i<10; i++){
                transform.Translate(Vector2.right*.8f, Space.World);
                if(i<1){transform.Translate(Vector2.up*.3f, Space.World);}
                else{transform.Translate(Vector2.up*-.3f, Space.World);}
                yield return new WaitForEndOfFrame();yield return new WaitForEndOfFrame();
            }
        }
        // Homing makes up to 100 steps of at most 0.9 toward the owner's current position, found
        // by name each step. Afterwards the coroutine ends and the blade stays where it is until
        // Update or a catch removes it.
        for(int i=0; i<100; i++){
            if(gameObject.tag=="Cut1"){
                transform.position=Vector3.MoveTowards(transform.position, 
                    GameObject.Find("Megaman1").transform.position, 0.9f);
                yield return new WaitForEndOfFrame();yield return new WaitForEndOfFrame();}
            if(gameObject.tag=="Cut2"){
                transform.position=Vector3.MoveTowards(transform.position,
                    GameObject.Find("Megaman2").transform.position, 0.9f);
                yield return new WaitForEndOfFrame(); yield return new WaitForEndOfFrame();}
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        if(transform.parent.name=="Container1"){gameObject.tag="Cut1";}
        if(transform.parent.name=="Container2"){gameObject.tag="Cut2";}
        StartCoroutine("Throw");
    }

    // Update is called once per frame
    void Update()
    {
        if(gameObject.tag=="Cut1"){
            if(transform.position.y>13 || transform.position.y<-13|| transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice1!=2){
                MegamanBasics.bulletsOnScreen1--;
                Destroy(gameObject);}
        }
        if(gameObject.tag=="Cut2"){
            if(transform.position.y>13 || transform.position.y<-13|| transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice2!=2){
                MegamanBasics.bulletsOnScreen2--;
                Destroy(gameObject);}
        }
    }
    void OnTriggerEnter2D(Collider2D coll){
        if(gameObject.tag=="Cut1"){
            if(coll.gameObject.tag=="Megaman1"){
                if(hit){
                    MegamanBasics.bulletsOnScreen1--;
                    Destroy(gameObject);
                }
            }
        }
        if(gameObject.tag=="Cut2"){
            if(coll.gameObject.tag=="Megaman2"){
                if(hit){
                    MegamanBasics.bulletsOnScreen2--;
                    Destroy(gameObject);}
            }
        }
    }
}
