/*
 * Runs a vertical bouncing game in which the player moves sideways from button-held flags and is
 * pushed up on each contact with a "taban"-tagged object, and each contact scores a point. Four
 * obstacles are moved 12 units higher whenever they drop to or below the playerUnMesh marker.
 * FixedUpdate makes each obstacle solid only while the player is above it. When the player falls
 * to that marker, movement stops, the camera's KameraKontrol is told to halt, the score is shown
 * and the AnaMenu scene loads two seconds later.
 */
using UnityEngine.UI;

using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerMove : MonoBehaviour
{
    public GameObject player;
    public float minX = -3.259f;
    public float maxX = 3.259f;
    public GameObject playerUnMesh;
    public GameObject engel1;
    public GameObject engel2;
    public GameObject engel3;
    public GameObject engel4;
    Rigidbody2D fizik1;
    Rigidbody2D fizik2;
    Rigidbody2D fizik3;
    Rigidbody2D fizik4;
    public bool degdi;
    public bool degdiBitti;

    Rigidbody fizikPlayer;
    Rigidbody fizikBitti;
    public float guc;
    public Vector3 gitmek;
    public bool yandın, bitti;
    public float minY;
    public float maxY;
    public Text gameOver;
    int puan;
    public Text puanSon;
    int enYuksekPuan;
    public float max = 2;
    public bool sol, sag;
    public float h;
    int sayacc;
    float X;
    public float speed;
    private Vector3 mousePos;
    void Start()
    {
        fizik1 = engel1.GetComponent<Rigidbody2D>();
        fizik2 = engel2.GetComponent<Rigidbody2D>();
        fizik3 = engel3.GetComponent<Rigidbody2D>();
        fizik4 = engel4.GetComponent<Rigidbody2D>();
        fizikPlayer = player.GetComponent<Rigidbody>();
        player.transform.position = new Vector3(0,0.61f, 0);
        float engel1X = Random.Range(2.95f, -2.95f);
        float engel2X = Random.Range(2.95f, -2.95f);
        float engel3X = Random.Range(2.95f, -2.95f);
        float engel4X = Random.Range(2.95f, -2.95f);
        float engel5X = Random.Range(2.95f, -2.95f);
       
        // Obstacles start 3 units apart at heights 3, 6, 9 and 12, so the 12-unit jump used when
        // recycling them keeps that spacing.
        engel1.transform.position = new Vector3(2.523f, 3);
        engel2.transform.position = new Vector3(engel2X, 6);
        engel3.transform.position = new Vector3(engel3X, 9);
        engel4.transform.position = new Vector3(engel4X, 12);
        // PlayerPrefs.GetInt returns 0 for a key that has never been saved.
        enYuksekPuan = PlayerPrefs.GetInt("Kayıt");
        sayacc=PlayerPrefs.GetInt("Sayac");
        // Obstacles begin as triggers, so nothing blocks the player until FixedUpdate first
        // compares heights.
        engel1.GetComponent<BoxCollider>().isTrigger = true;
        engel2.GetComponent<BoxCollider>().isTrigger = true;
        engel3.GetComponent<BoxCollider>().isTrigger = true;
        engel4.GetComponent<BoxCollider>().isTrigger = true;
    }

    void Update()
    {
        // The player is clamped after physics has moved it, so an x of 4 is written back as 3.259.
        Vector3 v3Pos = player.transform.position;
        v3Pos.x = Mathf.Clamp (v3Pos.x, this.minX, this.maxX);
        player.transform.position = v3Pos;


        if (sol)
        {
            h = -1;
        }
        // This check comes after the left one, so holding both buttons gives h = 1.
        if (sag)
        {
            h = 1;
        }
        if (!sol && !sag)
        {
            h = 0;
        }
       
        
        // Only the horizontal speed is replaced, and the current vertical velocity is kept so
        // bounces and gravity still apply.
        fizikPlayer.velocity = new Vector2(h*speed, fizikPlayer.velocity.y);

        // The playerUnMesh object is the lower edge, and reaching it counts as a loss.
        if (player.transform.position.y <= playerUnMesh.transform.position.y)
        {
            yandın = true;
        }
        // Nothing here clears yandın, so this block runs again on every frame until the scene
        // changes.
        if (yandın == true)

        {
            fizikPlayer.velocity = new Vector3(0f, 0f);
            GameObject.FindGameObjectWithTag("camera").GetComponent<KameraKontrol>().Geldi();
            speed = 0;
            guc = 0;
            gameOver.text = "GAME OVER";
            puanSon.text = "SCORE=" + puan;
            Invoke("Bitme", 2);

        }

        if (engel1.transform.position.y <= playerUnMesh.transform.position.y)
        {
            // The obstacle keeps its height offset, so one at y = 2 moves to y = 14, with a new x
            // between -2.77 and 0.7.
            engel1.transform.position = new Vector3(Random.Range(-2.77f, 0.7f), engel1.transform.position.y + 12);


        }
        if (engel2.transform.position.y <= playerUnMesh.transform.position.y)
        {
            engel2.transform.position = new Vector3(Random.Range(-2.77f, 0.7f), engel2.transform.position.y + 12);


        }

        if (engel3.transform.position.y <= playerUnMesh.transform.position.y)
        {
            engel3.transform.position = new Vector3(Random.Range(-2.77f, 0.7f), engel3.transform.position.y + 12);


        }
         if (engel4.transform.position.y <= playerUnMesh.transform.position.y)
        {
            engel4.transform.position = new Vector3(Random.Range(-2.77f, 0.7f), engel4.transform.position.y + 12);


        }



    }

    private void HandleMovement(float horizontal)
    {
       
    }
    void FixedUpdate()
    {
        // An obstacle is solid only while the player is higher than it, so the player passes up
        // through it from below and lands on it from above. A player at y 3.5 makes an obstacle at
        // y 3 solid.
        if (player.transform.position.y > engel1.transform.position.y)
        {

            engel1.GetComponent<BoxCollider>().isTrigger = false;

        }
        else
            engel1.GetComponent<BoxCollider>().isTrigger = true;



        //2.
        if (player.transform.position.y > engel2.transform.position.y)
        {

            engel2.GetComponent<BoxCollider>().isTrigger = false;

        }
        else
            engel2.GetComponent<BoxCollider>().isTrigger = true;


        //3
        if (player.transform.position.y > engel3.transform.position.y)
        {

            engel3.GetComponent<BoxCollider>().isTrigger = false;

        }
        else
            engel3.GetComponent<BoxCollider>().isTrigger = true;

        //4
        if (player.transform.position.y > engel4.transform.position.y)
        {

            engel4.GetComponent<BoxCollider>().isTrigger = false;

        }
        else
            engel4.GetComponent<BoxCollider>().isTrigger = true;

    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "taban")
        {
            // The push scales with guc, which the loss block sets to 0, so no further bounces
            // happen after a loss.
            gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(0f, 1f, 0f) * Time.deltaTime * guc);
            puan = puan + 1;
        }
    }

    /// <summary>
    /// Invoke calls this by its name as a string, so renaming the method stops the scene change.
    /// </summary>
    public void Bitme()
    {

        SceneManager.LoadScene("AnaMenu");


    }
    /// <summary>
    /// The UI buttons call these press and release handlers to set the flags that Update turns into
    /// h.
    /// </summary>
    public void solPress()
    {sol=true;}
    public void solBreak()
    {sol=false;}
    public void sagPress()
    {sag = true;}
    public void sagBreak()
    {sag=false;}
}
