/*
 * On the Escape key, hands this object's inspector-set action string to GameManager and runs it.
 */
using UnityEngine;

public class ESC : MonoBehaviour
{

    [SerializeField]
    private string accion;


    // Update is called once per frame
    void Update()
    {


        if(Input.GetKeyDown (KeyCode.Escape))
        {
            GameManager.instance.setActionMenu(accion);
            GameManager.instance.Ejecutar();

        }
    }
}
