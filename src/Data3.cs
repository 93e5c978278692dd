/*
 * Lets the player enter a name into a five-place board of times where lower is better, using the
 * time from the Timer on TimerController. Start overlays saved places from PlayerPrefs on the
 * defaults below, then opens or locks the InputField. Update keeps the field focused and, on
 * LeftControl, hands the typed name and time to SetRanking, which inserts them and saves all five
 * places.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Data3 : MonoBehaviour
{ 
    bool changed;
    GameObject timer;
    [SerializeField] private float clearTime;
    [SerializeField] InputField InputField;
    [SerializeField] GameObject kousin;
    [SerializeField] GameObject kousinsumi;
    [SerializeField] GameObject kousinkaburi;
    InputField inputField;
    [SerializeField, Header("数値")] int point;
    string Inputname;
    /// <summary>
    /// PlayerPrefs keys for the five times; rankingBanngou holds the keys for the matching names,
    /// and index i means the same place in every array.
    /// </summary>
    string[] ranking =
    {
        "3ランキング1位",
        "3ランキング2位",
        "3ランキング3位",
        "3ランキング4位",
        "3ランキング5位",
    };
    string[] rankingBanngou =
    {
        "3-1",
        "3-2",
        "3-3",
        "3-4",
        "3-5",
    };
    string[] rankname = {
        "Random-chan",
        "Pelvetor",
        "Lorlazo",
        "Garrora",
        "GaltaVik",
    };
    
    float[] rankingValue =
    {   140,
        164,
        500,
        1000,
        2000,
    };
    void Start()
    {
        timer = GameObject.Find("TimerController");
        clearTime = timer.GetComponent<Timer>().time;

        //InputFieldコンポーネントを取得
        inputField = InputField.GetComponent<InputField>();

        GetRanking();
        // Entry is offered only if the time beats the fifth place, e.g. 1500 < 2000 qualifies;
        // a tie would not be entered.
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
    void GetRanking()
    {
        for (int i = 0; i < ranking.Length; i++)
        {
            if (PlayerPrefs.HasKey(ranking[i]))
            {
                //実際のスコアを取得するとこ
                rankingValue[i] = PlayerPrefs.GetFloat(ranking[i]);
                rankname[i] = PlayerPrefs.GetString(rankingBanngou[i]);
            }
        }
    }
    //スコアとかの更新
    void SetRanking(float _value, string CName)
    {
        // The entry swaps into the first slot whose time is higher, and the displaced entry is
        // carried on to later slots, pushing the fifth out. E.g. 150 into 140, 164, 500, 1000,
        // 2000 gives 140, 150, 164, 500, 1000.
        for (int i = 0; i < ranking.Length; i++)
        {
            if (_value < rankingValue[i])
            {
                // A name already in any place is refused: the duplicate notice shows, the
                // AudioSource plays, and changed stays false so the player can retry.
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
        for (int i = 0; i < ranking.Length; i++)
        {
          PlayerPrefs.SetFloat(ranking[i], rankingValue[i]);
          PlayerPrefs.SetString(rankingBanngou[i], rankname[i]);
        }
        
    }
    void Update()
    {
        if (changed == false)
        {
            if (inputField.interactable == true)
            {
                InputField.ActivateInputField();
            }
        }
         if (Input.GetKeyDown(KeyCode.LeftControl) && changed == false)
         {
             string inputName = inputField.text;
             Debug.Log(inputName);
             SetRanking(clearTime, inputName);
         }

         // After a successful entry the field is locked, so LeftControl cannot enter this run
         // twice.
         if (changed == true)
         {
             InputField.interactable = false;
             kousinkaburi.SetActive(false);
         }
    }
}
