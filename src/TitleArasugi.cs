/*
 * Sets the synopsis text every frame from ClearGO's l and j. With l at 1, each costume j from 1 to
 * 3 gets its own text. With l at 2, j at 3 gets one text and every other costume shares another.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleArasugi : MonoBehaviour
{
    GameObject sel;
    // Start is called before the first frame update
    void Start()
    {
        sel = GameObject.Find("ClearGO");
    }
    // Update is called once per frame
    void Update()
    {
        // ClearGO wraps l inside its own Update, so l reads as 1 or 2 here and one of the two
        // blocks always applies.
        if (sel.GetComponent<ClearGO>().l == 1)
        {
            if (sel.GetComponent<ClearGO>().j == 1)
            {
                GetComponent<Text>().text = "あらすじ：\n雲の上に寿司を見つけたらんだむちゃんは旅に出かけた…\n（チュートリアルは初級ステージに続いています）";
            }
            else if (sel.GetComponent<ClearGO>().j == 2)
            {
                GetComponent<Text>().text = "あらすじ：\n寿司を雲の上に落してしまったドジっ子メイドのらんだむちゃんは\n捜索の旅に出かけた…";
            }
            else if (sel.GetComponent<ClearGO>().j == 3)
            {
                GetComponent<Text>().text = "あらすじ：\n懐かしの服を着ていたらんだむちゃんは\nお出かけに出かけた…";
            }
        }
        if (sel.GetComponent<ClearGO>().l == 2)
        {
            if (sel.GetComponent<ClearGO>().j == 3)
            {
                GetComponent<Text>().text = "あらすじ：\nもはやここも庭のようなもの";
            }
            else
            {
                GetComponent<Text>().text = "あらすじ：\nらんだむちゃんに待ち受けるは絶望の旅\nそこに寿司がある限り行かねばなるまい";
            }
        
        }
    }
}
