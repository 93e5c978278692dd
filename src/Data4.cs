/*
 * Lets the player enter a name into a five-place board of scores where higher is better, using the
 * score from the MatoController on the object named MatoController. Start overlays saved places
 * from PlayerPrefs on the defaults below, then opens or locks the InputField. Update keeps the
 * field focused and, on LeftControl, passes the typed name and score to SetRanking, which inserts
 * them and saves all five places.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Data4 : MonoBehaviour
{ 
    bool changed;
    [SerializeField] private float clearTime;
    [SerializeField] InputField InputField;
    [SerializeField] GameObject kousin;
    [SerializeField] GameObject kousinsumi;
    [SerializeField] GameObject kousinkaburi;
    InputField inputField;
    [SerializeField, Header("数値")] int point;
    GameObject timer;
    string Inputname;
    string[] ranking =
    {
        "miniランキング1位",
        "miniランキング2位",
        "miniランキング3位",
        "miniランキング4位",
        "miniランキング5位",
    };
    string[] rankingBanngou =
    {
        "mini-1",
        "mini-2",
        "mini-3",
        "mini-4",
        "mini-5",
    };
    string[] rankname = {
        "Random-chan",
        "Pelvetor",
        "Lorlazo",
        "Garrora",
        "GaltaVik",
    };

    /// <summary>
    /// Defaults for places with no saved key, highest first.
    /// </summary>
    float[] rankingValue =
    {   30,
        20,
        15,
        10,
        5,
    };
    void Start()
    {
        
        timer = GameObject.Find("MatoController");
        
        clearTime = timer.GetComponent<MatoController>().score;

        //InputFieldコンポーネントを取得
        inputField = InputField.GetComponent<InputField>();

        GetRanking();
        // Entry is offered only if the score beats fifth place, e.g. 7 > 5 qualifies; a tie would
        // not be entered.
        if (rankingValue[4] < clearTime)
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
        for (int i = 0; i < ranking.Length; i++)
        {
            // The entry swaps into the first slot whose score is lower, and the displaced entry is
            // carried on down, pushing the fifth out. E.g. 12 into 30, 20, 15, 10, 5 gives 30, 20,
            // 15, 12, 10.
            if (_value > rankingValue[i])
            {
                // A name already in any place is refused with the duplicate notice and a sound;
                // changed stays false, so another name can be tried.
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
        // All five places are saved on every call, even when nothing was inserted.
        for (int i = 0; i < ranking.Length; i++)
        {
          PlayerPrefs.SetFloat(ranking[i], rankingValue[i]);
          PlayerPrefs.SetString(rankingBanngou[i], rankname[i]);
        }
        
    }
    void Update()
    {
        // Until an entry is made, focus is pulled back to the field each frame.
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

         if (changed == true)
         {
             InputField.interactable = false;
             kousinkaburi.SetActive(false);
         }
    }
}
