/*
 * Scroll pickup: on touching the Player it plays its clip at its own position, takes one from
 * GameLevel's scroll count and destroys itself.
 */
using UnityEngine;

public class Colaiderpergamin : MonoBehaviour
{
    public AudioClip sonido;
    public float volumen = 0.8f;
    protected Transform Posicion;
    public float time = 1f;
    private bool timeOn;
    // Start is called before the first frame update
    void Start()
    {
        Posicion = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (timeOn)
        {
            time -= Time.deltaTime;
        }


        if (time < 0)
        {
            time = 1;
            timeOn = false;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {

        if (col.gameObject.tag == "Player")
        {
           
                // timeOn blocks a second decrement for the next time seconds; Update counts it
                // down and re-arms it at 1.
                if (!timeOn)
                {
                    if (sonido)
                    {
                        AudioSource.PlayClipAtPoint(sonido, Posicion.position, volumen);

                    }
                    GameLevel.instance.lessPergaminos(1);
                    timeOn = true;

                }  
                 
            Destroy(gameObject);
        }



    }
}
