/*
 * Keeps the costume choice across scenes. The object survives loads and copies ClearGO.j every
 * frame in Menu. On any clear scene, or on Backspace in Menu, it moves the object tagged hukucon
 * into the active scene so it stops persisting.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HukuController : MonoBehaviour
{
    GameObject clearGo;
    public int j;
    Scene scene;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            clearGo = GameObject.Find("ClearGO");
            j = clearGo.GetComponent<ClearGO>().j;
        }

        // && binds tighter than ||, so Backspace counts only while Menu is active.
        if(SceneManager.GetActiveScene().name == "Clear" || SceneManager.GetActiveScene().name == "ClearEX" || SceneManager.GetActiveScene().name == "ClearEX2" || SceneManager.GetActiveScene().name == "ClearMinigame" || SceneManager.GetActiveScene().name == "Clear2" || SceneManager.GetActiveScene().name == "Clear3" || Input.GetKeyDown(KeyCode.Backspace) && SceneManager.GetActiveScene().name == "Menu")
        {
            SceneManager.MoveGameObjectToScene(GameObject.FindWithTag("hukucon"), SceneManager.GetActiveScene()); 
        }


    }
}
