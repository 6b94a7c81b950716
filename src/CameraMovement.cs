/*
 * Keeps the camera on Megaman each frame, clamped to x in [-37.9, 37.9] and y in [-1.1, 1.22],
 * with z held at -1.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public GameObject Megaman;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Each axis is tested twice: the first pair clamps the low end and the second the high
        // end. For x = -40, the first else sets -37.9, and the second pair does nothing because
        // its inner test fails.
        if(Megaman.transform.position.x>=-37.9f){
            if(Megaman.transform.position.x<=37.9f){
                transform.position=new Vector3(Megaman.transform.position.x, transform.position.y, -1);}
        }
        else{transform.position=new Vector3(-37.9f, transform.position.y, -1);}
        if(Megaman.transform.position.x<=37.9f){
            if(Megaman.transform.position.x>=-37.9f){
                transform.position=new Vector3(Megaman.transform.position.x, transform.position.y, -1);}
        }
        else{transform.position=new Vector3(37.9f, transform.position.y, -1);}
        // Same pattern for y: a player at y = 3 leaves the camera at 1.22, and one at y = -5
        // leaves it at -1.1.
        if(Megaman.transform.position.y>=-1.1f){
            if(Megaman.transform.position.y<=1.22f){ 
                transform.position=new Vector3(transform.position.x, Megaman.transform.position.y, -1);}
        }
        else{transform.position=new Vector3(transform.position.x, -1.1f, -1);}
        if(Megaman.transform.position.y<=1.22f){
            if(Megaman.transform.position.y>=-1.1f){
                transform.position=new Vector3(transform.position.x, Megaman.transform.position.y, -1);}
        }
        else{transform.position=new Vector3(transform.position.x, 1.22f, -1);}
    }
}
