/*
 * Moves the player with physics force under a speed cap. On Space it teleports the player a short
 * way for one Jutsu from GameLevel, spawning smoke and a sound. GroundelControl sets grounded and
 * plataform, Level gates all input, and RestartPlayer sends the player back to its start.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float volumen = 1f;
    public AudioClip sonido;
    protected Transform Posicion;

    public bool plataform;
    public bool grounded;
    public bool Jump;

    public float maxSpeed = 5f;
    public float speed = 2f;
    public float Power = 2f;
    public float PowerJump = 2f;

   

    public GameObject smoke;

    private Rigidbody2D rb2d;
    private Animator anim;

    private Vector3 save;
    private float Ysave;

    private float positionX;
    private float positionY;
    private float horizontalAxis;
    private float verticalAxis;
    float currentMaxSpeed;
    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();

        // The start height also serves as a floor: Update snaps the player back when it falls more
        // than 0.2 below it.
        Ysave = transform.position.y;
        Posicion = transform;
        save= new Vector3(transform.position.x, transform.position.y, 0);
    }

    // Update is called once per frame
    void Update()
    {

        // Polled each frame; Restart clears the flag, so each request moves the player once.
        if (GameLevel.instance.getRestartPlayer() == true)
        {
            Restart();
        }
        anim.SetFloat("Speed", Mathf.Abs(rb2d.velocity.x));
        anim.SetBool("Grounded", grounded);

        anim.SetBool("Jump", Jump);

        positionX = transform.position.x;
        positionY = transform.position.y;
        horizontalAxis = Input.GetAxis("Horizontal");
        verticalAxis= Input.GetAxis("Vertical");

        if(Input.GetKey("z"))
        {
            // Holding z doubles the cap that FixedUpdate clamps velocity to.
            currentMaxSpeed = maxSpeed * 2;

        }
        else
        {
            currentMaxSpeed = maxSpeed;
        }

        if (Input.GetKeyDown("space") && GameLevel.instance.getLevel())
        {
           
        // A horizontal dash needs zero vertical input; pressing both axes falls through to the
        // vertical branch.
        if ((horizontalAxis != 0f) && (verticalAxis == 0 ) && GameLevel.instance.getJutsu()>0 )
        {
           if (sonido)
           {
                AudioSource.PlayClipAtPoint(sonido, Posicion.position, volumen);
           }
                smoke.transform.position = new Vector3(transform.position.x - 0.5f, transform.position.y, 0);
                Instantiate(smoke);
                // Axis values are smoothed, so distance scales: Power 2 with axis 0.5 moves 1
                // unit.
                transform.position = new Vector3(positionX + (Power * horizontalAxis), positionY, 0);
                GameLevel.instance.lessJutsu(1);

        }
        else if (verticalAxis != 0f && GameLevel.instance.getJutsu() > 0)
        {
                // Upward only at a full axis value of 1 while on ground or a platform; downward
                // only while not on ground.
                if ((verticalAxis == 1 &&(grounded || plataform)) || (verticalAxis < 0f && !grounded))
                {
                    if (sonido)
                    {
                        AudioSource.PlayClipAtPoint(sonido, Posicion.position, volumen);
                    }
                    smoke.transform.position = new Vector3(transform.position.x - 0.5f, transform.position.y, 0);
                    Instantiate(smoke);
                    transform.position = new Vector3(positionX, positionY + (PowerJump * verticalAxis), 0);
                    GameLevel.instance.lessJutsu(1);
           
          }
        }


        }
        // A downward dash that ends below the start height is pulled back to it, using the X read
        // at the start of this Update.
        if (transform.position.y<Ysave-0.2f)
        {

             transform.position =new Vector3(positionX, Ysave, 0);
          }
        

    }

    void FixedUpdate()
    {

        if(GameLevel.instance.getLevel())
        { 
       
            float h = Input.GetAxis("Horizontal");

            // Force grows with input; the cap below stops speed from building past currentMaxSpeed.
            rb2d.AddForce((Vector2.right * speed) * h);

            // Keeps horizontal speed within ±currentMaxSpeed, for example 5, or 10 with z held,
            // and leaves vertical velocity as it is.
            float limitedSpeed = Mathf.Clamp(rb2d.velocity.x, -currentMaxSpeed, currentMaxSpeed);
            rb2d.velocity = new Vector2(limitedSpeed, rb2d.velocity.y);



            // The 0.1 dead zone leaves the facing unchanged for small axis values.
            if (h > 0.1f)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
            }


            if (h < -0.1f)
            {
                transform.localScale = new Vector3(-1f, 1f, 1f);
            }

        }
    }

    void Restart()
    {
        transform.position = save;
        GameLevel.instance.setRestartPlayer(false);
    }


}
