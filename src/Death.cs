/*
 * Burst effect where the same class serves two roles. Placed under a player, it becomes the
 * creator: it takes the Death1 or Death2 tag, and Create fires three rings of eight children 0.5
 * seconds apart. Placed under a creator, it copies that tag and passes the owner's weapon choice
 * to its Animator as Weapon. Every instance moves right at speed in its own frame each Update and
 * is removed outside the arena. The creator removes itself once all its children are gone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Death : MonoBehaviour
{
    public float speed;
    public bool creator;
    public GameObject DeathA, DeathB, DeathC, DeathD, DeathE, DeathF, DeathG, DeathH;
    void Start()
    {
        if(transform.parent.tag=="Megaman1"){
            // StartCoroutine runs Create up to its first wait at once, so the first ring exists
            // before the tag below is set. The children read their parent's tag in their own
            // Start, which runs later, so they still see Death1.
            StartCoroutine("Create");
            tag="Death1";
            creator=true;
        }
        else if(transform.parent.tag=="Megaman2"){
            StartCoroutine("Create");
            tag="Death2";
            creator=true;
        }
        else if(transform.parent.tag=="Death1"){
            GetComponent<Animator>().SetInteger("Weapon", MegamanBasics.weaponChoice1);
            tag="Death1";
        }
        else if(transform.parent.tag=="Death2"){
            GetComponent<Animator>().SetInteger("Weapon", MegamanBasics.weaponChoice2);
            tag="Death2";
        }
        // Clones are fanned out by name in 45-degree steps: B 45, C 90, D 135, E 180, F -135, G
        // -90, H -45. A keeps the rotation it was spawned with, so the eight move outward in eight
        // directions.
        if(gameObject.name=="DeathB(Clone)"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, 45));}
        if(gameObject.name=="DeathC(Clone)"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, 90));}
        if(gameObject.name=="DeathD(Clone)"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, 135));}
        if(gameObject.name=="DeathE(Clone)"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, 180));}
        if(gameObject.name=="DeathF(Clone)"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, -135));}
        if(gameObject.name=="DeathG(Clone)"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, -90));}
        if(gameObject.name=="DeathH(Clone)"){
            transform.rotation=Quaternion.Euler(new Vector3(transform.rotation.x, transform.rotation.y, -45));}
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.right*speed);
        // The lower bound here is -15, two units below the -13 used by the weapon objects.
        if(transform.position.y>13 || transform.position.y<-15 || transform.position.x<-51.5f || transform.position.x>51.5f){
            Destroy(gameObject);
        }
    }
    public IEnumerator Create(){
        Instantiate(DeathA, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathB, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathC, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathD, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathE, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathF, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathG, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathH, transform.position, new Quaternion(0,0,0,0), transform);
        yield return new WaitForSeconds(.5f);
        Instantiate(DeathA, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathB, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathC, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathD, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathE, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathF, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathG, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathH, transform.position, new Quaternion(0,0,0,0), transform);
        yield return new WaitForSeconds(.5f);
        Instantiate(DeathA, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathB, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathC, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathD, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathE, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathF, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathG, transform.position, new Quaternion(0,0,0,0), transform);
        Instantiate(DeathH, transform.position, new Quaternion(0,0,0,0), transform);
        // Waiting for childCount to reach zero keeps the creator, which is the parent of all 24
        // children, in place until every one of them is gone.
        while(transform.childCount!=0){
            yield return new WaitForFixedUpdate();
        }
        Destroy(gameObject);
    }
}
