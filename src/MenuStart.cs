using UnityEngine;

/// <summary>
/// Gives the persistent GameManager the menu objects of the freshly loaded scene.
/// </summary>
public class MenuStart : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        GameManager.instance.StartMenu();
    }
}
