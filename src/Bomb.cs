/*
 * Explosion that BombP spawns as its own child. Start takes the Bomb1 or Bomb2 tag from the
 * container two levels up and schedules removal after 1.5 seconds.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if(transform.parent.parent.name=="Container1"){ tag="Bomb1";}
        if(transform.parent.parent.name=="Container2"){ tag="Bomb2";}
        Destroy(gameObject, 1.5f);
    }

    // Update is called once per frame
    void Update()
    {
        if(tag=="Bomb1"){
            // No counter changes here, because BombP uncounts itself before spawning this. Leaving
            // the arena or a weapon other than 6 ends it early.
            if(transform.position.y>13 || transform.position.y<-13 || transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice1!=6){
                Destroy(gameObject);}
        }
        if(tag=="Bomb2"){
            if(transform.position.y>13 || transform.position.y<-13|| transform.position.x<-51.5f || transform.position.x>51.5f || MegamanBasics.weaponChoice2!=6){
                Destroy(gameObject);}
        }
    }
}
