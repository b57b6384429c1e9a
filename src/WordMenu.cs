/*
 * Each frame shows completed levels against the total for the first world and moves menu
 * navigation from the level menu to the Word panel. The Word panel's controls are switched back
 * off while the last action was Level1 or PlayLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordMenu : MonoBehaviour
{
    public GameObject MenuLevel, Word;

    public Text textLevel;
    // Update is called once per frame
    void Update()
    {

        textLevel.text = "Level complete " + GameManager.instance.getLevelsComplete1()+ "/" + GameManager.instance.getLevelsWord1();


        Debug.Log(GameManager.instance.getActionMenu());

        MenuLevel.GetComponent<MenuButtonController>().enabled = false;

        Word.GetComponent<MenuButton>().enabled = true;
        Word.GetComponent<MenuButtonController>().enabled = true;
        Word.GetComponent<Animator>().enabled = true;
        // Enabling first and disabling afterwards leaves the panel off only during those two
        // actions.
        if (GameManager.instance.getActionMenu() == "Level1" || GameManager.instance.getActionMenu() == "PlayLevel")
        {
        
            Word.GetComponent<MenuButton>().enabled = false;
            Word.GetComponent<MenuButtonController>().enabled = false;
            Word.GetComponent<Animator>().enabled = false;
        }

    }
}
