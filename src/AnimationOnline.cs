/*
 * Each frame, picks one of four sprites from a skin number and whether PlayerControllerOnline
 * reports the player on the ground. Skin 1 uses stay and Jump, and skin 2 uses stay2 and Jump2.
 */
using UnityEngine;
using DG.Tweening;

public class AnimationOnline : MonoBehaviour
{
    [SerializeField] private Sprite stay;
    [SerializeField] private Sprite stay2;
    [SerializeField] private Sprite Jump;
    [SerializeField] private Sprite Jump2;
    int j;
    GameObject huku;
    void Start()
    {
        huku = GameObject.FindGameObjectWithTag("hukucon");
        // The skin number is copied only here, so a later change on HukuController does not switch
        // sprites. Any value other than 1 or 2 leaves the sprite unchanged.
        j = huku.GetComponent<HukuController>().j;
    }

    // Update is called once per frame
    void Update()
    {
        if (j == 1)
        {
            if (GetComponent<PlayerControllerOnline>().onGround==false)
            {
                GetComponent<SpriteRenderer>().sprite = Jump;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = stay;

            }
        }
        if (j == 2)
        {
            if (GetComponent<PlayerControllerOnline>().onGround == false)
            {
                GetComponent<SpriteRenderer>().sprite = Jump2;
            }
            else
            {
                GetComponent<SpriteRenderer>().sprite = stay2;

            }
        }
    }
}
