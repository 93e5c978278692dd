/*
 * Runs the target minigame on an object kept across scene loads. In miniGame1, Start spawns one
 * target as a child. Each matokae call adds a point, removes the current target and spawns a new
 * one. Update counts down 50 seconds, showing time and score. At zero it loads ClearMinigame,
 * whose script reads score from this object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MatoController : MonoBehaviour
{
    [SerializeField] private GameObject mato1;
    [SerializeField] private GameObject mato2;
    public int score;
    GameObject timer;
    /// <summary>
    /// Seconds remaining; counting down only happens while miniGame1 is active.
    /// </summary>
    float delta = 50f;
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        if (SceneManager.GetActiveScene().name == "miniGame1")
        { 
            // Heights fall between -5.34 and 4.5. x -9.6 is the left spawn edge and 9.87, used in
            // matokae, is the right.
            float height = Random.Range(-5.34f, 4.5f);
            GameObject matoObject1 = Instantiate(mato1, new Vector3(-9.6f, height, 0), Quaternion.identity);
            matoObject1.transform.parent = this.transform;
            timer = GameObject.Find("Timer");
        }

        // This runs only if the controller's own Start happens inside the result scene.
        if (SceneManager.GetActiveScene().name== "ClearMinigame")
        {
            SceneManager.MoveGameObjectToScene(gameObject, SceneManager.GetActiveScene());
        }

        
    }

    public void matokae()
    {
        score++;
        GetComponent<AudioSource>().Play();
        // Every child is destroyed before spawning, and each new target is parented here. So
        // exactly one target is live, and the next call removes it.
        foreach(Transform n in gameObject.transform){
            Destroy(n.gameObject);
        }
        // Range(1, 3) on int yields 1 or 2: kind picks the prefab, side the left or right edge,
        // four equal chances.
        int kind=Random.Range(1, 3);
        int side=Random.Range(1, 3);
        if (kind == 1 && side==1)
        {
            float height = Random.Range(-5.34f, 4.5f);
            GameObject matoObject = Instantiate(mato1, new Vector3(-9.6f, height, 0), Quaternion.identity);
            matoObject.transform.parent = this.transform;
        }
        if (kind == 2 && side == 1)
        {
            float height = Random.Range(-5.34f, 4.5f);
            GameObject matoObject = Instantiate(mato2, new Vector3(-9.6f, height, 0), Quaternion.identity);
            matoObject.transform.parent = this.transform;
        }
        if (kind == 1 && side == 2)
        {
            float height = Random.Range(-5.34f, 4.5f); 
            GameObject matoObject = Instantiate(mato1, new Vector3(9.87f, height, 0), Quaternion.identity);
            matoObject.transform.parent = this.transform;
        }
        if (kind == 2 && side == 2)
        {
            float height = Random.Range(-5.34f, 4.5f);
            GameObject matoObject = Instantiate(mato2, new Vector3(9.87f, height, 0), Quaternion.identity);
            matoObject.transform.parent = this.transform;
        }


    }

    void Update()
    {
        if(SceneManager.GetActiveScene().name == "miniGame1")
        {
            delta -= Time.deltaTime;
            // The cast truncates, so 49.7 seconds shows as 49 and the final second shows 00.
            timer.GetComponent<Text>().text = "残り時間" + "　" + ((int)delta).ToString("00") + " スコア " + score.ToString();
            if (delta < 0)
            {
                // score stays on this surviving object, so the result scene can read it after the
                // load.
                SceneManager.LoadScene("ClearMinigame");
            }
        }
        // Start has run in miniGame1, so the result scene takes the kept object back here; it goes
        // with that scene, whichever way the player leaves it.
        if (SceneManager.GetActiveScene().name == "ClearMinigame")
        {
            SceneManager.MoveGameObjectToScene(gameObject, SceneManager.GetActiveScene());
        }
    }
}
