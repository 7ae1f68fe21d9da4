using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class levlesScane : MonoBehaviour
{
    /// <summary>
    /// Starts false; nothing in this class ever sets it.
    /// </summary>
    public bool level2Hazır = false;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void L1()
    {
    }
}
