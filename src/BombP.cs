/*
 * Thrown bomb that hops forward in shrinking arcs and then explodes. Start tags it by container,
 * counts it on the owner's bulletsOnScreen counter, copies the owner's rotation and starts Bounce.
 * Bounce moves it in fixed-update steps, reading the flags that OnTriggerEnter2D sets. After the
 * hops it waits 1.5 seconds, uncounts the bomb, spawns the Bomb explosion as a child and hides
 * itself. Until then, Update uncounts and removes it if it leaves the arena or the owner switches
 * weapon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BombP : MonoBehaviour
{
    public GameObject Bomb;
    /// <summary>
    /// Set by OnTriggerEnter2D. walled stops horizontal motion; dwalled also stops rising and ends
    /// later bounces.
    /// </summary>
    public bool grounded, dwalled, walled;
    public bool moreBounces=true;
    public IEnumerator Bounce(){
        // bounce scales every step and drops 0.5 per hop (1.5, 1.0, 0.5), so there are three hops
        // before the loop ends at 0.
        float bounce=1.5f;
        while(bounce>0){
            // Rising half of a hop is 14 steps covering 3.5*bounce up and the same forward, so
            // 5.25 each at bounce 1.5. Translate works in local space, so forward follows the
            // owner's rotation copied in Start. With dwalled set, no step moves or waits.
            for(int i=0; i<7; i++){
                if(!dwalled){
                    if(!walled){transform.Translate(Vector2.right*.2f*bounce);}
                    transform.Translate(Vector2.up*.3f*bounce);
                    yield return new WaitForFixedUpdate();
                }
                // Clearing grounded on every rising step means only a landing during the fall ends
                // it.
                grounded=false;
            }
            for(int i=0; i<7; i++){
                if(!dwalled){
                    if(!walled){transform.Translate(Vector2.right*.3f*bounce);}
                    transform.Translate(Vector2.up*.2f*bounce);
                    yield return new WaitForFixedUpdate();
                }
                grounded=false;
            }
            // Falls in the same step sizes until grounded or moreBounces turns false. After that
            // every inner loop breaks on its first check, so the remaining passes of the 1000
            // finish without waiting.
            for(int k=0; k<1000; k++){
                for(int i=0; i<7; i++){
                    if(grounded==false && moreBounces){
                        if(!walled){transform.Translate(Vector2.right*.3f*bounce);}
                        transform.Translate(Vector2.down*.2f*bounce);
                        yield return new WaitForFixedUpdate();
                    }
                    else{break;}
                }
                for(int i=0; i<7; i++){
                    if(grounded==false && moreBounces){
                        if(!walled){transform.Translate(Vector2.right*.2f*bounce);}
                        transform.Translate(Vector2.down*.3f*bounce);
                        yield return new WaitForFixedUpdate();
                    }
                    else{break;}
                }
            }
            if(dwalled){moreBounces=false;}
            bounce-=.5f;
        }
        yield return new WaitForSeconds(1.5f);
        if(tag=="BombP1"){MegamanBasics.bulletsOnScreen1--;}
        if(tag=="BombP2"){MegamanBasics.bulletsOnScreen2--;}
        Instantiate(Bomb, new Vector2(transform.position.x, transform.position.y+1), 
                    new Quaternion(0,0,0,0), transform);
        // Hiding the sprite turns off Update's bounds and weapon checks. The explosion child goes
        // with this object when it is destroyed 1.5 seconds later.
        GetComponent<Collider2D>().enabled=false;
        GetComponent<SpriteRenderer>().enabled=false;
        Destroy(gameObject, 1.5f);
    }
    // Start is called before the first frame update
    void Start()
    {
        if(transform.parent.name=="Container1"){ gameObject.tag="BombP1";}
        if(transform.parent.name=="Container2"){ gameObject.tag="BombP2";}
        if(tag=="BombP1"){
            MegamanBasics.bulletsOnScreen1++;
            transform.rotation=GameObject.Find("Megaman1").transform.rotation;}
        if(tag=="BombP2"){
            MegamanBasics.bulletsOnScreen2++;
            transform.rotation=GameObject.Find("Megaman2").transform.rotation;}
        StartCoroutine("Bounce");
    }

    // Update is called once per frame
    void Update()
    {
        if(gameObject.tag=="BombP1" && GetComponent<SpriteRenderer>().enabled){
            if(transform.position.y>13 || transform.position.y<-13 || transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice1!=6){
                // Every removal path decrements the counter exactly once. These are this check and
                // the one in Bounce, which is stopped here so it cannot count the bomb again in this
                // frame.
                MegamanBasics.bulletsOnScreen1--;
                StopAllCoroutines();
                Destroy(gameObject);}
        }
        if(gameObject.tag=="BombP2" && GetComponent<SpriteRenderer>().enabled){
            if(transform.position.y>13 || transform.position.y<-13|| transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice2!=6){
                MegamanBasics.bulletsOnScreen2--;
                StopAllCoroutines();
                Destroy(gameObject);}
        }
    }
    void OnTriggerEnter2D(Collider2D coll){
        if (coll.tag == "Ground"){
            Debug.Log("hi");
            grounded=true;}
        if (coll.tag == "LWall"||coll.tag=="RWall"){
            walled=true;}
        if (coll.tag == "DWall"){
            dwalled=true; walled=true;
            // A DWall contact also stops horizontal motion and shifts the bomb one unit down in
            // its local frame.
            transform.Translate(Vector2.down); }
    }
}
