using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Screen showing one of four lists at a time; board selects which, 1 to 4.
/// </summary>
public class Ranking : MonoBehaviour
{
    int board = 1;
    /// <summary>
    /// Ordinal suffixes for places 1 to 5, joined after the place number to give 1st, 2nd, 3rd,
    /// 4th, 5th.
    /// </summary>
    string[] jyuni = { "st ", "nd ", "rd ", "th ", "th " };
    /// <summary>
    /// Keys for board 1's values, with rankingBanngou holding the keys for its names. The other
    /// boards follow the same layout, and the board 3 and mini keys are the ones Data3 and Data4
    /// write.
    /// </summary>
    string[] ranking =
    {
        "ランキング1位",
        "ランキング2位",
        "ランキング3位",
        "ランキング4位",
        "ランキング5位",
    };
    string[] rankname =
    {
        "Pelvetor",
        "Random-chan",
        "Lorlazo",
        "Garrora",
        "GaltaVik",
    };
    string[] rankingBanngou =
    {
        "1",
        "2",
        "3",
        "4",
        "5",
    };
    float[] rankingValue =
    {
        54.5f,
        70,
        111,
        150,
        1000,
    };
    string[] ranking2 =
    {
        "2ランキング1位",
        "2ランキング2位",
        "2ランキング3位",
        "2ランキング4位",
        "2ランキング5位",
    };
    string[] rankingBanngou2 =
    {
        "2-1",
        "2-2",
        "2-3",
        "2-4",
        "2-5",
    };
    string[] rankname2 =
    {
        "Random-chan",
        "Pelvetor",
        "Lorlazo",
        "Garrora",
        "GaltaVik",
    };
    float[] rankingValue2 =
    {
        40f,
        49,
        200,
        300,
        2000,
    };
    string[] ranking3 =
    {
        "3ランキング1位",
        "3ランキング2位",
        "3ランキング3位",
        "3ランキング4位",
        "3ランキング5位",
    };
    string[] rankingBanngou3 =
    {
        "3-1",
        "3-2",
        "3-3",
        "3-4",
        "3-5",
    };
    string[] rankname3 =
    {
        "Random-chan",
        "Pelvetor",
        "Lorlazo",
        "Garrora",
        "GaltaVik",
    };
    float[] rankingValue3 =
    {
        140,
        164,
        500,
        1000,
        2000,
    };
    string[] rankingmini =
    {
        "miniランキング1位",
        "miniランキング2位",
        "miniランキング3位",
        "miniランキング4位",
        "miniランキング5位",
    };
    string[] rankingBanngoumini =
    {
        "mini-1",
        "mini-2",
        "mini-3",
        "mini-4",
        "mini-5",
    };
    string[] ranknamemini =
    {
        "Random-chan",
        "Pelvetor",
        "Lorlazo",
        "Garrora",
        "GaltaVik",
    };
    float[] rankingValuemini =
    {
        30,
        20,
        15,
        10,
        5,
    };
    /// <summary>
    /// The loops index jyuni and the board arrays with the same i, so this array must hold no more
    /// than five labels.
    /// </summary>
    [SerializeField, Header("表示させるテキスト")] Text[] rankingText = new Text[5];
    [SerializeField] GameObject Title;
    string Inputname;
    void Start()
    {
        
    }
    /// <summary>
    /// Overwrites the passed arrays in place: a place whose value key exists takes that value and
    /// the name under the matching name key, and any other place keeps what it holds.
    /// </summary>
    void GetRanking(string[] ranking, string[] rankingBanngou, string[]rankingname, float[] rankingValue)
    {
        for (int i = 0; i < ranking.Length; i++)
        {
            if (PlayerPrefs.HasKey(ranking[i]))
            {
                Debug.Log("has key");
                //実際のスコアを取得するとこ
                rankingValue[i] = PlayerPrefs.GetFloat(ranking[i]);
                rankingname[i] = PlayerPrefs.GetString(rankingBanngou[i]);
            }
        }
    }

    private void Update()
    {
        //ローカルに保存されたスコアを消すコマンド　押したら消えます
        if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.I))
        {
            Debug.Log("Delete");
            // DeleteAll clears every stored PlayerPrefs key, not only the ranking keys listed
            // here.
            PlayerPrefs.DeleteAll();
            // Reloads the screen so the lists go back to their defaults.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }

        //エンターキーでメニュー画面に戻るプログラム
        if (Input.GetKeyDown(KeyCode.Return))
        {
            SceneManager.LoadScene("Menu");
        }
        if(Input.GetKeyDown(KeyCode.D))
        {
            // D only advances from 1, 2 or 3 and A only goes back from 2, 3 or 4, keeping board
            // between 1 and 4.
            if (board == 1 || board == 2 || board == 3)
            {
                board++;
            }

        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            if (board == 4 || board == 3 || board == 2)
            {
                board--;
            }

        }
        if (board == 1)
        {
            Title.GetComponent<Text>().text = "ランキング（初級）";
            // Saved data is read again each frame for the board on screen.
            GetRanking(ranking, rankingBanngou, rankname, rankingValue);
            for (int i = 0; i < rankingText.Length; i++)
            {
                int j = i + 1;
                // E.g. i 0 with Pelvetor and 54.5 gives "1st Pelvetor 54.5"; F1 keeps one decimal
                // place.
                rankingText[i].text = j + jyuni[i] + rankname[i] + " " + rankingValue[i].ToString("F1");
            }
        }
        if(board == 2)
        {
            Title.GetComponent<Text>().text = "ランキング（中級）";
            GetRanking(ranking2, rankingBanngou2, rankname2, rankingValue2);
            for (int i = 0; i < rankingText.Length; i++)
            {
                int j = i + 1;
                rankingText[i].text = j + jyuni[i] + rankname2[i] + " " + rankingValue2[i].ToString("F1");
            }
        }
        if (board == 3)
        {
            Title.GetComponent<Text>().text = "ランキング（上級）";
            GetRanking(ranking3, rankingBanngou3, rankname3, rankingValue3);
            for (int i = 0; i < rankingText.Length; i++)
            {
                int j = i + 1;
                rankingText[i].text = j + jyuni[i] + rankname3[i] + " " + rankingValue3[i].ToString("F1");
            }
        }
        if (board == 4)
        {
            Title.GetComponent<Text>().text = "ランキング（ミニゲーム）";
            GetRanking(rankingmini, rankingBanngoumini, ranknamemini, rankingValuemini);
            for (int i = 0; i < rankingText.Length; i++)
            {
                int j = i + 1;
                // Without F1 the mini scores print plainly, so 30 shows as 30.
                rankingText[i].text = j + jyuni[i] + ranknamemini[i] + " " + rankingValuemini[i].ToString();
            }
        }
    }
}
