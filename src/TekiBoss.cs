/*
 * Runs a boss fight as a state machine in jyoutai, driven by the camera's position and the boss's
 * hp. In state 1 the boss is parked off-screen while a shadow object stays beside the camera. Once
 * the camera passes x 560, the shadow glides in. The boss then moves into place and fights in two
 * phases, changing phase as hp falls. Hits from either player bullet tag cost 1 hp, followed by 3
 * seconds of invulnerability. At 0 hp the boss stops, and touching it loads the "ClearShooting"
 * scene. When zanki reaches 0, the state and hp return to their start values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class TekiBoss : MonoBehaviour
{
    //HP
    private int hp = 10;

    //何の色か
    private int iro = 1;

    //状態
    private int jyoutai;

    [SerializeField]
    private GameObject hpBar; //HP表示

    [SerializeField]
    private GameObject tama; //弾
    [SerializeField]
    private GameObject tama2; //ピンクの弾

    [SerializeField]
    private GameObject kage; //影プレハブ

    [SerializeField]
    private GameObject akakabe; //赤壁プレハブ

    [SerializeField]
    private GameObject aokabe; //青壁プレハブ

    /// <summary>
    /// kabedelta counts toward the next wall spawn. kabespan is the wait before it, re-rolled after
    /// each wall.
    /// </summary>
    private float kabedelta;
    private float kabespan = 3;

    /// <summary>
    /// span and span2 are intervals for the two shot timers, delta and delta2. Each phase reassigns
    /// them every frame, so the values set here are overwritten in play.
    /// </summary>
    private float span = 1;
    private float span2 = 5;

    [SerializeField]
    private AudioClip shoot; //射撃SE

    [SerializeField]
    private AudioClip shoot2; //射撃SE

    [SerializeField]
    private AudioClip bakuhatu; //爆発SE

    [SerializeField]
    private AudioClip kaishi; //開始SE

    private GameObject camera1;
    private GameObject player;

    private float delta;
    private float delta2;

    /// <summary>
    /// Invulnerability window after a hit. Mutekidelta counts up to Mutekispan seconds before hits
    /// register again.
    /// </summary>
    private bool Muteki = false;
    private float Mutekispan = 3;
    private float Mutekidelta;

    void Start()
    {
        hpBar.gameObject.SetActive(false);
        jyoutai = 1;
        camera1 = GameObject.FindGameObjectWithTag("MainCamera");
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Tama" || col.tag == "Tama2")
            if (hp != 0 && Muteki == false)
            {
                AudioSource.PlayClipAtPoint(bakuhatu, transform.position);
                Sequence sequence = DOTween.Sequence();
                // Each loop fades alpha to 0.5 then back to 1.0 over 0.5 seconds each. With 3
                // loops the blink lasts 3 seconds, the same as Mutekispan.
                sequence.Append(DOTween.ToAlpha(() => GetComponent<SpriteRenderer>().color, color => GetComponent<SpriteRenderer>().color = color, 0.5f, 0.5f));
                sequence.Append(DOTween.ToAlpha(() => GetComponent<SpriteRenderer>().color, color => GetComponent<SpriteRenderer>().color = color, 1.0f, 0.5f));

                // 3回点滅
                sequence.SetLoops(3);

                AudioSource.PlayClipAtPoint(shoot, transform.position);
                hp -= 1;
                Muteki = true;
                // The particle effect starts when a hit leaves exactly 1 hp.
                if (hp == 1)
                    GetComponent<ParticleSystem>().Play();
            }
        // jyoutai 0 is reached only when hp <= 0, so the clear scene can load only after the boss
        // is beaten.
        if (col.tag == "Player" && jyoutai == 0)
        {
            SceneManager.LoadScene("ClearShooting");
        }
    }

    void Update()
    {
        Debug.Log(jyoutai);

        if (player.GetComponent<PlayerShooting>().zanki == 0)
        {
            jyoutai = 1;
            hp = 10;

            // Together with jyoutai returning to 1, this moves the shadow back to its waiting spot
            // left of the camera.
            kage.transform.position = camera1.transform.position + new Vector3(-14, -2, 10);
        }

        if (Muteki == true)
        {
            Mutekidelta = Mutekidelta + Time.deltaTime;
            // Strictly greater than 3 seconds, checked once per frame, so invulnerability ends on
            // the first frame past the span.
            if (Mutekidelta > Mutekispan)
            {
                Muteki = false;
                Mutekidelta = 0;
            }
        }

        // Setting state 0 makes none of the branches below match, so the beaten boss stays where
        // it last was.
        if (hp <= 0)
        {
            jyoutai = 0;
        }

        if(jyoutai != 1)
        {
            // The hp text is refreshed in every state except the parked one, including state 0.
            hpBar.GetComponent<Text>().text = "Boss ライフ　" + hp.ToString();
        }

        if (jyoutai == 1)
        {
            // While parked, the boss is held at camera + (10, 10, 10) every frame.
            transform.position = camera1.transform.position + new Vector3(10, 10, 10);

            if (camera1.transform.position.x > 560)
            {
                kage.transform.Translate(((camera1.transform.position + new Vector3(14, 2, 10)) - kage.transform.position).normalized * 0.1f);

                // The shadow moves 0.1 per frame, and the arrival window is 0.05, tighter than in
                // the later approach.
                if (Vector3.Distance(camera1.transform.position + new Vector3(14, 2, 10), kage.transform.position) < 0.05f)
                {
                    jyoutai = 2;
                }
            }
            else
            {
                kage.transform.position= camera1.transform.position + new Vector3(-14, -2, 10);
            }
        }
        else if (jyoutai == 2)
        {
            hpBar.gameObject.SetActive(true);

            transform.Translate(((camera1.transform.position + new Vector3(5, 0, 10)) - transform.position).normalized * 0.1f);
            if (Vector3.Distance(camera1.transform.position + new Vector3(5, 0, 10), transform.position) < 0.1f)
            {
                AudioSource.PlayClipAtPoint(kaishi, transform.position);
                jyoutai = 3;
            }
        }
        else if (jyoutai == 3)
        {
            // Pinning to the camera keeps the boss at a fixed screen position throughout both
            // attack phases.
            transform.position = camera1.transform.position + new Vector3(5, 0, 10);

            span = 1;
            span2 = 5;

            kabedelta = kabedelta + Time.deltaTime;
            delta = delta + Time.deltaTime;
            delta2 = delta2 + Time.deltaTime;
            // Strict comparison: with span 1, a ring fires on the first frame delta passes 1
            // second.
            if (span < delta)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject tamaclone_2 = Instantiate(tama);
                GameObject tamaclone_3 = Instantiate(tama);
                GameObject tamaclone_4 = Instantiate(tama);
                GameObject tamaclone_5 = Instantiate(tama);
                GameObject tamaclone_6 = Instantiate(tama);
                GameObject tamaclone_7 = Instantiate(tama);
                GameObject tamaclone_8 = Instantiate(tama);
                GameObject tamaclone_9 = Instantiate(tama);
                tamaclone_2.transform.position = transform.position;
                tamaclone_3.transform.position = transform.position;
                tamaclone_4.transform.position = transform.position;
                tamaclone_5.transform.position = transform.position;
                tamaclone_6.transform.position = transform.position;
                tamaclone_7.transform.position = transform.position;
                tamaclone_8.transform.position = transform.position;
                tamaclone_9.transform.position = transform.position;
                // This ring is eight tama shots at 45-degree steps, each scaled to length 0.3.
                tamaclone_2.GetComponent<tekitama2>().muki = new Vector3(1, 0, 0).normalized * 0.3f;
                tamaclone_3.GetComponent<tekitama2>().muki = new Vector3(1, 1, 0).normalized * 0.3f;
                tamaclone_4.GetComponent<tekitama2>().muki = new Vector3(0, 1, 0).normalized * 0.3f;
                tamaclone_5.GetComponent<tekitama2>().muki = new Vector3(-1, 1, 0).normalized * 0.3f;
                tamaclone_6.GetComponent<tekitama2>().muki = new Vector3(-1, 0, 0).normalized * 0.3f;
                tamaclone_7.GetComponent<tekitama2>().muki = new Vector3(-1, -1, 0).normalized * 0.3f;
                tamaclone_8.GetComponent<tekitama2>().muki = new Vector3(0, -1, 0).normalized * 0.3f;
                tamaclone_9.GetComponent<tekitama2>().muki = new Vector3(1, -1, 0).normalized * 0.3f;
                delta = 0;
            }
            if (span2 < delta2)
            {
                AudioSource.PlayClipAtPoint(shoot2, transform.position);
                // The tama2 shot is placed at the boss but gets no direction here.
                GameObject tamaclone = Instantiate(tama2);
                tamaclone.transform.position = transform.position;
                delta2 = 0;
            }
            if (kabedelta > kabespan)
            {
                // The wall spawned now uses the colour rolled at the previous spawn; the first
                // wall is always akakabe, since iro starts at 1.
                if (iro == 1)
                {
                    Instantiate(akakabe, camera1.transform.position + new Vector3(10, 0, 10), Quaternion.identity);
                }
                else
                {
                    Instantiate(aokabe, camera1.transform.position + new Vector3(10, 0, 10), Quaternion.identity);
                }
                // The integer Random.Range excludes its upper bound: iro becomes 1 or 2, and
                // kabespan becomes 3 or 4 seconds.
                iro = Random.Range(1, 3);
                kabespan = Random.Range(3, 5);
                kabedelta = 0;
            }
            // Losing the third hp (10 down to 7) moves the boss to phase 4. delta is cleared so
            // the rapid timer starts from zero.
            if (hp <= 7)
            {
                jyoutai = 4;
                delta = 0;
            }
        }
        else if (jyoutai == 4)
        {
            transform.position = camera1.transform.position + new Vector3(5, 0, 10);
            // Fires a shot roughly every 0.05 seconds, or once per frame when frames are longer
            // than that.
            span = 0.05f;
            delta = delta + Time.deltaTime;
            if (span < delta)
            {
                AudioSource.PlayClipAtPoint(shoot, transform.position);
                GameObject tamaclone = Instantiate(tama);
                tamaclone.transform.position = transform.position;
                // Both components are drawn from -1 to 1, then normalized and scaled to 0.1. These
                // shots are slower than the 0.3 ones.
                tamaclone.GetComponent<tekitama2>().muki = new Vector3(Random.Range(-1.0f, 1.0f), Random.Range(-1.0f, 1.0f), 0).normalized * 0.1f;

                delta = 0;
            }
            // delta2 only advances once hp is 3 or less. From then, a shot aimed at the player
            // follows each time 0.8 seconds pass.
            if (hp <= 3)
            {
                span2 = 0.8f;
                delta2 = delta2 + Time.deltaTime;
                if (delta2 > span2)
                {
                    GameObject tamaclone = Instantiate(tama);
                    tamaclone.transform.position = transform.position;
                    tamaclone.GetComponent<tekitama2>().muki = ((player.transform.position) - transform.position).normalized * 0.3f;

                    delta2 = 0;
                }
            }
        }
    }
}
