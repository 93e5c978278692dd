/*
 * Picks the player's sprite every frame from three pairs of sprites. The pair is chosen by j,
 * which is read once at start from the HukuController on the object tagged hukucon. Within the
 * pair, the jump sprite shows while PlayerController reports not onGround, and the stay sprite
 * shows otherwise.
 */
using UnityEngine;

public class AnimationController : MonoBehaviour
{
    [SerializeField]
    private Sprite stay;
    [SerializeField]
    private Sprite stay2;
    [SerializeField]
    private Sprite stay3;
    [SerializeField]
    private Sprite Jump;
    [SerializeField]
    private Sprite Jump2;
    [SerializeField]
    private Sprite Jump3;

    private int j;
    private GameObject huku;
    // Start is called before the first frame update
    void Start()
    {
        huku = GameObject.FindGameObjectWithTag("hukucon");
        // j is copied only here, so a later change on HukuController does not switch the pair. A
        // value other than 1, 2 or 3 matches no branch and leaves the sprite as it was.
        j = huku.GetComponent<HukuController>().j;
    }

    // Update is called once per frame
    void Update()
    {
        if(j == 1)
        {
            if (!GetComponent<PlayerController>().onGround)
            {
                GetComponent<SpriteRenderer>().sprite = Jump;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = stay;
            }
        }

        if(j == 2)
        {
            if (!GetComponent<PlayerController>().onGround)
            {
                GetComponent<SpriteRenderer>().sprite = Jump2;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = stay2;
            }
        }
        if (j == 3)
        {
            if (!GetComponent<PlayerController>().onGround)
            {
                GetComponent<SpriteRenderer>().sprite = Jump3;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = stay3;
            }
        }
    }
}
