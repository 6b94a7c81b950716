/*
 * Drives the HUD for both players by polling MegamanBasics' static state every frame, and each UI
 * object runs its own branch of Update, chosen by its GameObject name. Health and weapon-energy
 * bars are resized and shifted from values on a 0 to 28 scale, weapon icons are swapped from the
 * equipped choice, and the end-of-game panel appears once death is set. LoadScene and Quit are
 * public so buttons can call them. LoadScene puts the shared statics back to their starting values
 * before reloading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    //gets "no-guts" weapon icons
    public Sprite CM, GM, IM, MM, BM, FM, EM;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //updates health bars for both players.
        if (this.name == "Health1")
        {
            // Each missing health point takes 5 off the height and 2.5 off the y position, so the
            // bar moves by half of what it shrinks. For example, at 20 health the height is 168 -
            // 5×8 = 128 and y is 131 - 2.5×8 = 111.
            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x,
                168 - 5 * (28 - MegamanBasics.health1));
            GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x,
                131 - 2.5f * (28 - MegamanBasics.health1));

            // At full health the formula's 168 and 131 are replaced by 173 and 133.5, five units
            // taller and 2.5 higher, so a full bar is drawn larger than the linear scale gives.
            if (MegamanBasics.health1 == 28)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 173);
                GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x, 133.5f);
            }

            // At zero or below the formula would still give a height (28 at zero), so it is forced to 0.
            if (MegamanBasics.health1 <= 0)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 0);
            }

        }

        // This mirrors the Health1 branch for player 2, with the same full-health and zero
        // overrides.
        if (this.name == "Health2")
        {
            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x,
                168 - 5 * (28 - MegamanBasics.health2));
            GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x,
                131 - 2.5f * (28 - MegamanBasics.health2));

            if (MegamanBasics.health2 == 28)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 173);
                GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x, 133.5f);
            }

            if (MegamanBasics.health2 <= 0)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 0);
            }

        }

        //hellooooooo players 1
        //(& prevents icon from showing up when MM is equipped because the fill effect does it for you on its power meter)

        if (this.name == "Weapon1")
        {
            if (MegamanBasics.weaponChoice1 == 1)
            {
                GetComponent<Image>().enabled = false;
            }
            else
            {
                GetComponent<Image>().enabled = true;
            }

            // weaponChoice1 runs from 1 to 8 and selects index 0 to 7 of powerLeft1, so it must
            // stay in that range to index the array. Height and position use the same 5 and 2.5
            // per unit scale as the health bars.
            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x,
                168 - 5 * (28 - MegamanBasics.powerLeft1[MegamanBasics.weaponChoice1 - 1]));
            GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x,
                131 - 2.5f * (28 - MegamanBasics.powerLeft1[MegamanBasics.weaponChoice1 - 1]));

            // This is the same full-value override as the health bars.
            if (MegamanBasics.powerLeft1[MegamanBasics.weaponChoice1 - 1] == 28)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 173);
                GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x, 133.5f);
            }

            // An empty weapon collapses the bar to zero height, because the formula alone would
            // still leave 28.
            if (MegamanBasics.powerLeft1[MegamanBasics.weaponChoice1 - 1] == 0)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 0);
            }

        }

        //graphics and functions behind the hover icons on the left cluster between players
        if (this.name == "WeaponBar1")
        {
            // Values outside 1 to 8 match no case and leave the previous sprite and visibility as
            // they were.
            switch (MegamanBasics.weaponChoice1)
            {
                case 1:
                    GetComponent<Image>().sprite = null;
                    GetComponent<Image>().enabled = false;
                    break;
                case 2:
                    GetComponent<Image>().sprite = CM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 3:
                    GetComponent<Image>().sprite = GM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 4:
                    GetComponent<Image>().sprite = IM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 5:
                    GetComponent<Image>().sprite = MM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 6:
                    GetComponent<Image>().sprite = BM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 7:
                    GetComponent<Image>().sprite = FM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 8:
                    GetComponent<Image>().sprite = EM;
                    GetComponent<Image>().enabled = true;
                    break;
            }
        }

        //same as before, but makes special colors appear to lighten when equipped in energy bars
        if (this.name == "Weapon1 Dark")
        {
            // This is shown exactly when the Weapon1 image is, meaning for every choice other than
            // 1.
            if (MegamanBasics.weaponChoice1 == 1)
            {
                GetComponent<Image>().enabled = false;
            }
            else
            {
                GetComponent<Image>().enabled = true;
            }
        }

        //helloooo players 2
        if (this.name == "Weapon2")
        {
            // This is the player 2 copy of the Weapon1 branch, reading weaponChoice2 and
            // powerLeft2 instead.
            if (MegamanBasics.weaponChoice2 == 1)
            {
                GetComponent<Image>().enabled = false;
            }
            else
            {
                GetComponent<Image>().enabled = true;
            }

            GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x,
                168 - 5 * (28 - MegamanBasics.powerLeft2[MegamanBasics.weaponChoice2 - 1]));
            GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x,
                131 - 2.5f * (28 - MegamanBasics.powerLeft2[MegamanBasics.weaponChoice2 - 1]));

            if (MegamanBasics.powerLeft2[MegamanBasics.weaponChoice2 - 1] == 28)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 173);
                GetComponent<RectTransform>().localPosition = new Vector2(GetComponent<RectTransform>().localPosition.x, 133.5f);
            }

            if (MegamanBasics.powerLeft2[MegamanBasics.weaponChoice2 - 1] == 0)
            {
                GetComponent<RectTransform>().sizeDelta = new Vector2(GetComponent<RectTransform>().sizeDelta.x, 0);
            }

        }

        //see above for equipped special hover icons
        if (this.name == "WeaponBar2")
        {
            // It uses the same mapping as WeaponBar1: 1 hides the image, and 2 through 8 pick CM
            // through EM.
            switch (MegamanBasics.weaponChoice2)
            {
                case 1:
                    GetComponent<Image>().sprite = null;
                    GetComponent<Image>().enabled = false;
                    break;
                case 2:
                    GetComponent<Image>().sprite = CM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 3:
                    GetComponent<Image>().sprite = GM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 4:
                    GetComponent<Image>().sprite = IM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 5:
                    GetComponent<Image>().sprite = MM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 6:
                    GetComponent<Image>().sprite = BM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 7:
                    GetComponent<Image>().sprite = FM;
                    GetComponent<Image>().enabled = true;
                    break;
                case 8:
                    GetComponent<Image>().sprite = EM;
                    GetComponent<Image>().enabled = true;
                    break;
            }
        }

        //Same as above rules.
        if (this.name == "Weapon2 Dark")
        {
            if (MegamanBasics.weaponChoice2 == 1)
            {
                GetComponent<Image>().enabled = false;
            }
            else
            {
                GetComponent<Image>().enabled = true;
            }
        }

        //End of game stuff

        if (this.name == "RestartText" && MegamanBasics.death != 0)
        {
            // A death value of 1 congratulates player 2 and 2 congratulates player 1. Any other
            // nonzero value keeps the existing text but still reveals the panel below.
            if (MegamanBasics.death == 1)
            {
                GetComponent<Text>().text = "Congratulations to Player 2! (That was hella-cool!)";
            }
            if (MegamanBasics.death == 2)
            {
                GetComponent<Text>().text = "Congratulations to Player 1! \n (That was hella-cool!)";
            }
            // This runs every frame while death is nonzero. It switches on the parent panel image,
            // the text and the two buttons found by name under the same parent, and nothing in
            // this class switches them off again.
            transform.parent.GetComponent<Image>().enabled = true;
            GetComponent<Text>().enabled = true;
            transform.parent.FindChild("Restart btn").gameObject.SetActive(true);
            transform.parent.FindChild("Quit Game btn").gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// This takes a build index. The resets must come before the load because MegamanBasics keeps
    /// these values in static fields, which survive a scene change and would otherwise carry the
    /// finished match's state into the new scene.
    /// </summary>
    public void LoadScene(int sceneNumber)
    {
        //resets Game Manager so the game works
        MegamanBasics.health1 = 28;
        MegamanBasics.health2 = 28;
        MegamanBasics.weaponChoice1 = 1;
        MegamanBasics.weaponChoice2 = 1;
        MegamanBasics.bulletsOnScreen1 = 0;
        MegamanBasics.bulletsOnScreen2 = 0;
        // These are new arrays, each with eight entries (one per weapon choice) at the full value
        // 28, matching the indexing by weaponChoice minus 1.
        MegamanBasics.powerLeft1 = new int[] { 28, 28, 28, 28, 28, 28, 28, 28 };
        MegamanBasics.powerLeft2 = new int[] { 28, 28, 28, 28, 28, 28, 28, 28 };
        MegamanBasics.death = 0;

        SceneManager.LoadScene(sceneNumber);
    }

    public void Quit()
    {
        Debug.Log("Has quit game");
        // Application.Quit does nothing inside the editor, so there the log line is the only sign
        // that the button was pressed.
        Application.Quit();
    }
}
