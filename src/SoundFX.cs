using UnityEngine;

/// <summary>
/// Plays its clip once when spawned, for instance on the smoke effect.
/// </summary>
public class SoundFX : MonoBehaviour
{
    public float volumen = 1f;
    public AudioClip sonido;
    protected Transform Posicion;

    // Start is called before the first frame update
    void Start()
    {
       Posicion = transform;

        if (sonido)
        {
            AudioSource.PlayClipAtPoint(sonido, Posicion.position, volumen);
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
