using UnityEngine;

public class ThrowBlockS : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //make throw block stay near Megaman no matter where he moves
        transform.localPosition = new Vector2(0.01f, 0.028f);

        //destroy after a short amount of time when throwing
        if ((transform.parent.name == "MegamanPos1" && Input.GetKeyDown(KeyCode.RightControl)) ||
            (transform.parent.name == "MegamanPos2" && Input.GetKeyDown(KeyCode.G)))
        {
            // Removed at once rather than at frame end, so it is gone in the same frame the throw
            // key is read.
            DestroyImmediate(this.gameObject);
        }

    }
}
