using UnityEngine;
using DG.Tweening;

/// <summary>
/// Rising lava: waits paused until upfloor is called, and snaps back to its starting spot when the
/// player touches it.
/// </summary>
public class MagmaEX : MonoBehaviour
{
    Vector3 Pos;
    Tween up;
    // Start is called before the first frame update
    void Start()
    {
        Pos = transform.position;
        // Autokill is off so the same tween can be restarted after every reset instead of being
        // rebuilt.
        up = transform.DOMove(new Vector3(24.01f, 68.1f, 0), 40f).SetAutoKill(false);
        up.Pause();
    }
    public void upfloor()
    {
        // Restart replays from the beginning, so repeated triggers never stack speed.
        up.Restart();
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            up.Pause();
            transform.position = Pos;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
