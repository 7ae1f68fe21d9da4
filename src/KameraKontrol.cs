using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Climbs at hız; after Geldi the speed becomes zero, so the camera stops from the next frame on.
/// </summary>
public class KameraKontrol : MonoBehaviour
{
    private Rigidbody fizik;
    public float hız;
    public bool geldi = false;
    
    // Start is called before the first frame update
    void Start()
    {
        fizik = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        fizik.velocity = new Vector2(0,hız);
        if (geldi==true)
        {
            hız = 0;
        }
    }

    public void Geldi()
    {
        geldi = true;
    }
}
