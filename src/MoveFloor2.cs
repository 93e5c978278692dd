/*
 * Moves a Rigidbody2D platform back and forth along the movePoint objects, from first to last and
 * back. Start puts the body on the first point. FixedUpdate steps it toward the next point in the
 * current direction, snaps onto that point once within 0.1 units, advances nowPoint, and reverses
 * at either end.
 */
using UnityEngine;

public class MoveFloor2 : MonoBehaviour
{
    [Header("移動経路")]
    public GameObject[] movePoint;

    [Header("速さ")]
    public float speed = 1.0f;

    private Rigidbody2D rb;

    /// <summary>
    /// nowPoint is the index of the last point reached; returnPoint true means the body is heading
    /// toward lower indices.
    /// </summary>
    private int nowPoint = 0;
    private bool returnPoint = false;

    private void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        if (movePoint != null)
        {
            if (movePoint.Length != 0)
            {
                if (rb != null)
                {

                    rb.position = movePoint[0].transform.position;
                }
            }
        }
    }

    private void FixedUpdate()
    {
        //移動経路を設定していれば動く
        if (movePoint != null)
        {
            // At least two points are needed, since a lone point leaves nowhere to move.
            if (movePoint.Length > 1)
            {
                if (rb != null)
                {

                    //戻りのポイントに向かっていなければ
                    if (returnPoint == false)
                    {
                        int pp = nowPoint + 1;

                        //到達していなければ
                        if (Vector2.Distance(this.transform.position, movePoint[pp].transform.position) > 0.1f)
                        {
                            // MoveTowards caps each step at speed * Time.deltaTime, e.g. speed 1
                            // with a 0.02 s physics step moves at most 0.02 units, so the body
                            // cannot pass the point.
                            Vector2 move = Vector2.MoveTowards(this.transform.position, movePoint[pp].transform.position, speed * Time.deltaTime);
                            rb.MovePosition(move);
                        }
                        else
                        {
                            // Snapping closes the last gap under 0.1 so each leg starts from the
                            // exact point.
                            rb.MovePosition(movePoint[pp].transform.position);

                            //進んでいるポイントを更新
                            nowPoint = nowPoint + 1;

                            //最後のポイントまで行ったら
                            if (nowPoint + 1 >= movePoint.Length)
                            {
                                //戻り始める
                                returnPoint = true;
                            }
                        }
                    }
                    else
                    {
                        // With three points, nowPoint runs 0, 1, 2, 1, 0, 1 and so on, turning
                        // back at 2 and forward again at 0.
                        int pp = nowPoint - 1;

                        //到達していなければ
                        if (Vector2.Distance(this.transform.position, movePoint[pp].transform.position) > 0.1f)
                        {
                            Vector2 move = Vector2.MoveTowards(this.transform.position, movePoint[pp].transform.position, speed * Time.deltaTime);
                            rb.MovePosition(move);
                        }
                        else
                        {
                            rb.MovePosition(movePoint[pp].transform.position);

                            //進んでいるポイントを更新
                            nowPoint = nowPoint - 1;

                            //最初のポイントまで戻ったら
                            if (nowPoint <= 0)
                            {
                                //進み始める
                                returnPoint = false;
                            }
                        }
                    }
                }
            }
        }
    }
}
