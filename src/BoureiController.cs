/*
 * Enemy turret that fires a TamaBourei shot every span seconds while the object tagged Player is
 * within 15 units, and flips its sprite vertically to follow the sign of its Rigidbody2D gravity.
 * Fire gives the shot its spawn offset (firex, firey) as its heading as well. So the shot starts
 * at that offset and travels along that same vector.
 */
using UnityEngine;

public class BoureiController : MonoBehaviour
{
    GameObject player;
    float delta = 0;
    [SerializeField] float span;
    float delta2 = 0;
    [SerializeField] float span2;
    [SerializeField] GameObject TamaPrefab;
    [SerializeField] float firex;
    [SerializeField]float firey;
    bool Hitted;
    Rigidbody2D rigid2D;
    [SerializeField] AudioClip clip3;
    [SerializeField] AudioClip clip4;
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        rigid2D = GetComponent<Rigidbody2D>();
    }
    /// <summary>
    /// Plays clip4 at the turret, spawns the prefab at its position plus (x, y), and copies x and y
    /// into the shot's lookx and looky.
    /// </summary>
    void Fire(float x,float y,GameObject tama)
    {
        AudioSource.PlayClipAtPoint(clip4, this.transform.position);
        GameObject tamaObject = Instantiate(tama, transform.position + new Vector3(x, y, 0), Quaternion.identity);
        tamaObject.GetComponent<TamaBourei>().lookx = x;
        tamaObject.GetComponent<TamaBourei>().looky = y;
    }
    void Update()
    {
        // With gravity exactly zero, neither test matches, so the sprite keeps its last flip.
        if (rigid2D.gravityScale < 0)
        {
            Vector3 scale = transform.localScale;//とりあえず自分を取得してから
            scale.y = -1;//y軸を-1にする
            transform.localScale = scale;//自身に反映
        }
        if (rigid2D.gravityScale > 0)
        {
            Vector3 scale = transform.localScale;//とりあえず自分を取得してから
            scale.y = 1;//y軸を1にする
            transform.localScale = scale;//自身に反映
        }
        if (Vector3.Distance(player.transform.position, transform.position) < 15f)
        {
            delta += Time.deltaTime;
            if (delta > span)
            {
                // Resetting to zero instead of subtracting span drops the overshoot, so each gap
                // is at least span seconds.
                delta = 0;
                Fire(firex, firey, TamaPrefab);
            }
        }
        if (Hitted)
        {
            delta2 += Time.deltaTime;
            if(delta2 > span2)
            {
                Hitted = false;
            }
        }
    }
}
