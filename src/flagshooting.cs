/*
 * When a Player-tagged collider enters this trigger, plays the ParticleSystem and AudioSource on
 * the same object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class flagshooting : MonoBehaviour
{
    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" )
        {
            GetComponent<ParticleSystem>().Play();
            GetComponent<AudioSource>().Play();
        }
    }
    void Update()
    {
    }
}
