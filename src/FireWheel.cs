/*
 * Fire effect placed under a player's MegamanPos object. It shares the Fire1 and Fire2 tags with
 * Fire but never changes the shot counters. It lasts 1.5 seconds, or is removed at once when that
 * player's weapon is no longer 7.
 */
using UnityEngine;

public class FireWheel : MonoBehaviour
{
    void Start()
    {
        if(transform.parent.name=="MegamanPos1"){ gameObject.tag="Fire1";}
        if(transform.parent.name=="MegamanPos2"){ gameObject.tag="Fire2";}
        if(tag=="Fire1"){
            transform.rotation=GameObject.Find("Megaman1").transform.rotation;}
        if(tag=="Fire2"){
            transform.rotation=GameObject.Find("Megaman2").transform.rotation;}
        Destroy(gameObject, 1.5f);
    }

        // Update is called once per frame
    void Update()
    {
        if(tag=="Fire1"&&MegamanBasics.weaponChoice1!=7){
            DestroyImmediate(gameObject);
        }
        else if(tag=="Fire2"&&MegamanBasics.weaponChoice2!=7){
            DestroyImmediate(gameObject);
        }
    }
}
