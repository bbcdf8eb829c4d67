using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class Playerm : MonoBehaviour
{
    public float RollSpeed = 100f;

    //Initialize Scripts
    public GamePlay Gameplay;

    //Death
    public int cubesInRow = 20;

    public GameObject CubeDied;

    public Shop S;

    //Initialize Rigidbody
    public Rigidbody rb;

    public Material[] AllSkins;



    Renderer rend;



    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    public void CheckForSkin()
    {
        if (S.CurrentSkin >= 0)
        {
            // CurrentSkin indexes AllSkins, and -1 keeps the renderer's own material. Shop.Default
            // sets 5, so six materials are needed.
            rend.sharedMaterial = AllSkins[S.CurrentSkin];
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Money")
        {
            // The coin is not removed here.
            Gameplay.GoldPickUp();
        }
    }
    private void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionInfo.collider.tag == "Ball") //Collide with object
        {
            // Death is handled before the explosion pieces spawn.
            Gameplay.PlayerDied();
            Explode();
        }
    }

    void Explode()
    {
        // Spawns cubesInRow pieces at the player's position, and each is removed after three
        // seconds.
        for (int i = 0; i < cubesInRow; i++)
        {
            createPiece(i);
        }
    }

    void createPiece(int i)
    {
        var RandomCube = Instantiate(CubeDied, transform.position, Quaternion.identity);
        Destroy(RandomCube, 3f);
    }

    void Move() //Movement of the player and the speed of it
    {
        // A single input axis pushes along world Z only, so the ball can only roll sideways.
        float xRot = CrossPlatformInputManager.GetAxis("Test");

        Vector3 force = new Vector3(0, 0, xRot); //Axis limitations

        rb.AddForce(force * RollSpeed); //Player ball speed
    }


    // Update is called once per frame
    void Update()
    {
        CheckForSkin();
    }


    /// <summary>
    /// Force is applied in FixedUpdate to stay in step with physics.
    /// </summary>
    void FixedUpdate()
    {
        Move();
    }
}
