/*
 * Child collider that reports contact to the parent PlayerController. It sets grounded or
 * plataform while touching objects tagged Ground or plataform and clears the flag on leaving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GroundelControl : MonoBehaviour
{
    PlayerController player; 

    // Start is called before the first frame update
    void Start()
    {
        player = GetComponentInParent<PlayerController>();
    }

    
   /// <summary>
   /// Stay sets the flag again on every physics step of contact.
   /// </summary>
   void OnCollisionStay2D(Collision2D col)
    {

        if (col.gameObject.tag == "Ground")
        {
            player.grounded = true;
        }

        if (col.gameObject.tag == "plataform")
        {
            player.plataform = true;
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {

        if (col.gameObject.tag == "Ground")
        {
            player.grounded = false;
           
        }
        if (col.gameObject.tag == "plataform")
        {
            player.plataform = false;

        }
    }
}
