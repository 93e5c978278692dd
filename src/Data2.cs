/*
 * Keeps a second five-entry best-time table, stored in PlayerPrefs for the time read from the
 * Timer at Start. It works like Data but uses its own keys and defaults. Start loads the saved
 * entries and allows entry only when the time is under fifth place. Update focuses the input field
 * and submits on LeftControl. SetRanking inserts the entry by carrying displaced entries downward,
 * then saves all five. changed locks input after the first accepted name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data2 : MonoBehaviour
{
    /// <summary>
    /// These time keys and the rankingBanngou name keys differ from those in Data, so the two
    /// tables never overwrite each other in PlayerPrefs. Index i in each array refers to the same
    /// rank.
    /// </summary>
    private string[] ranking2 =
    {
        "2ランキング1位",
        "2ランキング2位",
        "2ランキング3位",
        "2ランキング4位",
        "2ランキング5位",
    };

    private string[] rankingBanngou =
    {
        "2-1",
            "2-2",
            "2-3",
            "2-4",
            "2-5"
        };

    private string[] rankname =
    {
        "Random-chan",
        "Sora",
        "Lumen",
        "Mohikan",
        "AkaTama",

    };

    /// <summary>
    /// Defaults are sorted ascending because lower times are better. Index 4 is the entry
    /// threshold, and SetRanking needs this order to shift entries correctly.
    /// </summary>
    private float[] rankingValue =
    {
        40f,
        49f,
        200f,
        300f,
        2000f,
        };

    private bool changed = false;
    private GameObject timer;
    [SerializeField]
    private float clearTime;
    [SerializeField]
    private InputField InputField;
    [SerializeField]
    private GameObject kousin;
    [SerializeField]
    private GameObject kousinsumi;
    [SerializeField]
    private GameObject kousinkaburi;

    private InputField inputField;

    [SerializeField, Header("数値")]
    private int point;

    private string Inputname;
    // Start is called before the first frame update
    void Start()
    {
        timer = GameObject.Find("TimerController");
        // The time is read once at Start; an object named TimerController carrying a Timer must be
        // present.
        clearTime = timer.GetComponent<Timer>().time;
        inputField = InputField.GetComponent<InputField>();




        GetRanking();   //ランキングを取得

        // Entry is allowed only below the fifth-place time; a tie would not be entered.
        if (rankingValue[4] > clearTime)
        {
            inputField.enabled = true;
            kousin.SetActive(true);
        }
        else
        {
            InputField.interactable = false;
            kousin.SetActive(false);
        }
    }
    // ランキングを取得
    void GetRanking()
    {
        for (int i = 0; i < ranking2.Length; i++)
        {
            // 各ランキングのキーを持っているかどうか
            if (PlayerPrefs.HasKey(ranking2[i]))
            {
                // 持っていたら値をセット
                rankingValue[i] = PlayerPrefs.GetFloat(ranking2[i]);
                // A name is taken only alongside an existing time key, and SetRanking saves the
                // two as a pair.
                rankname[i] = PlayerPrefs.GetString(rankingBanngou[i]);
            }
        }
    }

    // ランキングを更新する
    void SetRanking(float _value, string CName)
    {
        // The loop carries a value down the table. Example: defaults with a time of 45. Index 0
        // (40) fails; at 1, 45 replaces 49 and 49 is carried; at 2, 49 replaces 200; at 3, 200
        // replaces 300; at 4, 300 replaces 2000, which is dropped.
        for (int i = 0; i < ranking2.Length; i++)
        {
            // セットした値がランキングの値よりも低いかどうか
            if (_value < rankingValue[i])
            {
                // A name already in the table is rejected: kousinkaburi is shown and a sound
                // plays. changed stays false, so entry remains open.
                if(rankname[0] != CName && rankname[1] != CName && rankname[2] != CName && rankname[3] != CName && rankname[4] != CName)
                {
                    kousinsumi.SetActive(true);
                    kousinkaburi.SetActive(false);
                    string tempN = rankname[i];
                    float tempVal = rankingValue[i];
                    rankname[i] = CName;
                    rankingValue[i] = _value;
                    CName = tempN;
                    _value = tempVal;
                    changed = true;
                }
                else
                {
                    kousinkaburi.SetActive(true);
                    Debug.Log("this name is already registered");
                    GetComponent<AudioSource>().Play();
                }
            }

        }

        // ランキングの数だけデータをキーと一緒に登録していく
        for (int i = 0; i < ranking2.Length; i++)
        {
            // All five pairs are written on every call, whether or not any entry moved.
            PlayerPrefs.SetFloat(ranking2[i], rankingValue[i]);
            PlayerPrefs.SetString(rankingBanngou[i], rankname[i]);
        }
    }



    // Update is called once per frame
    void Update()
    {

        // Until an entry succeeds, the field is re-activated each frame so it keeps keyboard
        // focus.
        if (!changed)
        {
            if (inputField.interactable)
            {
                InputField.ActivateInputField();

            }
        }


        // LeftControl submits the typed name; once changed is true, further presses do nothing.
        if (Input.GetKeyDown(KeyCode.LeftControl) && !changed)
        {
            string inputName = inputField.text;
            Debug.Log(inputName);
            SetRanking(clearTime, inputName);


        }
        if (changed == true)
        {
            InputField.interactable = false;
            kousinkaburi.SetActive(false);
        }



    }
   
}
