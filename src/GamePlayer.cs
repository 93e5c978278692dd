/*
 * Moves and colours a networked sprite. Only the owning client reads input and moves the sprite.
 * The owner advances a hue while moving and streams the hue and moving state through Photon, and
 * remote copies apply them to recolour their sprite.
 */
using Photon.Pun;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class GamePlayer : MonoBehaviourPunCallbacks , IPunObservable
{
    private SpriteRenderer spriteRenderer;
    private float hue;
    private bool isMoving;

    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        ChangeBodyColor();
    }


    void Update()
    {
        
        // 自分が所有しているPhoton Viewの場合のみ、操作を受け付ける
        if (this.photonView.IsMine)
        {
            Vector2 input = new Vector2(
                Input.GetAxis("Horizontal"),
                Input.GetAxis("Vertical")
            ).normalized;
            // The input is normalised, so diagonal movement is also 6 units a second rather than
            // about 8.5.
            Vector2 movement = 6f * Time.deltaTime * input;
            transform.Translate(movement.x, movement.y, 0);

            isMoving = input.magnitude > 0;
            if (isMoving)
            {
                // Hue cycles through 0 to 1 once per second of movement, and the modulo wraps it
                // back to 0.
                hue = (hue + Time.deltaTime) % 1f;
            }

            // 画面上に表示するプレイヤーの色を更新する
            ChangeBodyColor();
        }
    }
    /// <summary>
    /// The reads must match the order of the writes, hue then isMoving. Swapping either side would
    /// fail the casts.
    /// </summary>
    void IPunObservable.OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.IsWriting)
        {
            stream.SendNext(hue);
            stream.SendNext(isMoving);
        }
        else
        {
            this.hue = (float)stream.ReceiveNext();
            this.isMoving = (bool)stream.ReceiveNext();
            this.ChangeBodyColor();
        }
    }
    private void ChangeBodyColor()
    {
        var H = hue;
        var S = 1;
        // A sprite that is standing still is drawn at half brightness, and a moving one at full
        // brightness.
        var V = isMoving ? 1f : 0.5f;
        spriteRenderer.color = Color.HSVToRGB(H, S, V);
    }
}
