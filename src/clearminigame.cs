using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class clearminigame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs the kept MatoController from miniGame1 alive here, or reading its score fails.
        GameObject mato = GameObject.Find("MatoController");
         
        GameObject.Find("score").GetComponent<Text>().text = "あなたのスコアは…" + mato.GetComponent<MatoController>().score.ToString();

    }

    // Update is called once per frame
    void Update()
    {
        
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Removes the kept score object so a new game starts with a fresh one.
            Destroy(GameObject.FindGameObjectWithTag("matocon"));
            SceneManager.LoadScene("Menu");
        }
    }
}
