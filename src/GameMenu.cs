/*
 * Scene-side holder of the three menu panels; GameManager reads them through the getters, and only
 * the first GameMenu is kept as instance.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour
{
    public static GameMenu instance;
    public GameObject MenuLevel,  Menu, Word;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this);
        }


    }

    public GameObject getMenuLevel()
    {
        return MenuLevel;
    }

    public GameObject getMenu()
    {
        return Menu;
    }

    public GameObject getWord()
    {
        return Word;
    }
}
