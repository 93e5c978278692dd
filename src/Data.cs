/*
 * Shows and updates a five-entry best-time table that is stored in PlayerPrefs, for the time read
 * from the Timer at Start. Start loads the saved table and enables name entry only when the time
 * beats fifth place. Update keeps the input field focused and submits its text on LeftControl.
 * SetRanking inserts the entry, pushes lower entries down and saves all five. The changed flag
 * links these steps: once an entry is accepted, input is locked for the rest of the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Data : MonoBehaviour
{
    /// <summary>
    /// These keys hold the times and the rankingBanngou keys hold the names; index i of each array
    /// is the same rank. The literal arrays are the defaults used wherever no key has been saved
    /// yet.
    /// </summary>
    private string[] ranking =
    {
        "ランキング1位",
        "ランキング2位",
        "ランキング3位",
        "ランキング4位",
        "ランキング5位",
    };

    private string[] rankingBanngou =
    {
        "1",
            "2",
            "3",
            "4",
            "5",
        };

    private string[] rankname =
    {
        "Sora",
            "Random-chan",
            "Lumen",
            "Mohikan",
            "AkaTama",
        };

    /// <summary>
    /// Times are ascending, so a lower time ranks higher. Index 4 is the cutoff checked in Start,
    /// and SetRanking's downward shift relies on this order.
    /// </summary>
    private float[] rankingValue =
    {
        54.5f,
            70f,
            111f,
            150f,
            1000,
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
        // The time is read once, so the scene must contain an object named TimerController with a
        // Timer component.
        clearTime = timer.GetComponent<Timer>().time;
        inputField = InputField.GetComponent<InputField>();

        
        

        GetRanking();   //ランキングを取得

        // Entry is allowed only if the time is below fifth place; a tie would not be entered.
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
        for (int i = 0; i < ranking.Length; i++)
        {
            // 各ランキングのキーを持っているかどうか
            if (PlayerPrefs.HasKey(ranking[i]))
            {
                // 持っていたら値をセット
                rankingValue[i] = PlayerPrefs.GetFloat(ranking[i]);
                // A name is loaded only when its time key exists; SetRanking always writes both
                // together.
                rankname[i] = PlayerPrefs.GetString(rankingBanngou[i]);
            }
        }
    }

    // ランキングを更新する
    void SetRanking(float _value,string CName)
    {
        // The loop carries a value down the table. Example: defaults with a time of 100. Indices 0
        // and 1 fail; at 2, 100 replaces 111; at 3, the carried 111 replaces 150; at 4, 150
        // replaces 1000, and 1000 drops off.
        for (int i = 0; i < ranking.Length; i++)
        {
            // セットした値がランキングの値よりも低いかどうか
            if (_value < rankingValue[i])
            {
                // If the name already appears among the five, nothing moves and kousinkaburi is
                // shown with a sound. changed stays false, so a different name can be submitted.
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
        for (int i = 0; i < ranking.Length; i++)
        {
            // Every call rewrites all five pairs, even when nothing moved.
            PlayerPrefs.SetFloat(ranking[i], rankingValue[i]);
            PlayerPrefs.SetString(rankingBanngou[i], rankname[i]);
        }
    }



    // Update is called once per frame
    void Update()
    {
    
        // Focus is forced back onto the field each frame until an entry is accepted, so typing
        // goes straight into it.
        if (!changed)
        {
            if (inputField.interactable)
            {
                InputField.ActivateInputField();
           
           }
        }

        
        // Pressing LeftControl submits the field's text; changed blocks any further submission
        // after one success.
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
