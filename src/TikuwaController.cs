/*
 * Acts as a breakable bounce block from a child of the object it moves: a player collision
 * launches the player upward, parks the parent far below the level, and after 3 s spawns a fresh
 * prefab at the parent's first position and destroys the parent along with this script.
 */
using UnityEngine;

public class TikuwaController : MonoBehaviour
{
    GameObject obj;
    bool Destroyed;
    public AudioClip clip1;
    float span = 3f;
    float delta;
    public GameObject TikuwaPrefab;
    public Vector3 Pos;


    // Start is called before the first frame update
    void Start()
    {
        obj = this.transform.parent.gameObject;
        // Saved before any hit so the replacement appears where the original stood.
        Pos = obj.transform.position;
    }

    private void Awake()
    {
        Destroyed = false;
    }
    void OnCollisionEnter2D(Collision2D col)
    {
        if(col.gameObject.tag == "Player")
        {
            col.gameObject.GetComponent<Rigidbody2D>().velocity = transform.up * 20f;
            // Moving rather than destroying the parent keeps this script running for the 3 s
            // countdown.
            obj.transform.position = new Vector3(0f, -100f, 0);
            AudioSource.PlayClipAtPoint(clip1, col.gameObject.transform.position);
            Destroyed = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(Destroyed)
        {
            delta += Time.deltaTime;
            if (delta > span)
            {
                Instantiate(TikuwaPrefab).transform.position = Pos;
                Destroy(obj);
            }
        }
    }
}
