using UnityEngine;

public class MegamanPos : MonoBehaviour
{
    //gets Megaman's position
    public GameObject Megaman;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The marker snaps back onto its Megaman every frame, so the 2-unit lift below never
        // builds up.
        transform.position = Megaman.transform.position;

        if (name == "MegamanPos1" || name == "MegamanPos2")
        {
            transform.rotation = Megaman.transform.rotation;
        }

        if (name == "Player Indicator1" || name == "Player Indicator2")
        {
            // Player indicators float 2 units above their Megaman. Only MegamanPos1/2 copy his
            // rotation; indicators keep their own.
            transform.position = new Vector3(transform.position.x, transform.position.y + 2f);
        }

    }
}
