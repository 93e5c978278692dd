/*
 * Keeps a run timer alive across scene loads, counting only in Main2 to Main5 and writing it to a
 * UI text named Timer with one decimal, 12.345 shown as 12.3. Reaching a Clear scene or pressing
 * Backspace moves it into the active scene, so it stops persisting and goes with that scene on the
 * next load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float time = 0;
    GameObject timer;
    Scene scene;
    // Start is called before the first frame update
    void Start() {
        // Looked up once, so the text object must exist in the scene where Start runs.
        timer = GameObject.Find("Timer");
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update() {       
        if(SceneManager.GetActiveScene().name == "Main2" || SceneManager.GetActiveScene().name == "Main3" || SceneManager.GetActiveScene().name == "Main4" || SceneManager.GetActiveScene().name == "Main5") {
            time += Time.deltaTime;
            timer.GetComponent<Text>().text = "経過時間　" + time.ToString("F1");
        }
        if(SceneManager.GetActiveScene().name == "Clear" || SceneManager.GetActiveScene().name == "Clear2" || SceneManager.GetActiveScene().name == "Clear3" || Input.GetKeyDown(KeyCode.Backspace)) {
            SceneManager.MoveGameObjectToScene(this.gameObject, SceneManager.GetActiveScene());
        }
    }
}
