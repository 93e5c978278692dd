using UnityEngine;
using Photon.Pun;

/// <summary>
/// Local and remote player logic: movement and input only act when photonView.IsMine, while jumps
/// and shots go out as RPCs to every client.
/// </summary>
public class PlayerControllerOnline : MonoBehaviourPunCallbacks
{
    public bool TamaUti = true;
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip clip3;
    public AudioClip clip4;
    public AudioClip clip5;
    /// <summary>
    /// Facing direction, 1 for right and -1 for left; used for the camera lead and the shot
    /// direction.
    /// </summary>
    public int key = 1;
    public int look;
    Rigidbody2D rigid2D;
    public GameObject TamaPrefab;
    public GameObject Tama2Prefab;
    private float jumpForce = 12.5f;
    // Units a second: 0.13 a frame at the 50 frames a second that FPS asks for.
    private float WalkSpeed = 6.5f;
    public bool onGround = true;
    private bool Hitted = false;
    private float delta = 0;
    private float span = 0.01f;
    private GameObject mycamera;
    public Vector3 CheckPos;
    
    //カメラを生成したいオブジェクトを代入する変数を用意しプレハブを代入する
    [SerializeField]
    private GameObject cameraPrefab; 
    
    // Start is called before the first frame update
    void Start()
    {
        // The spawn point is the first respawn position until a flag is touched.
        CheckPos = gameObject.transform.position;
        rigid2D = GetComponent<Rigidbody2D>();
        
        // Only this client's own player creates a camera that follows it.
        if(photonView.IsMine){
        var camera = Instantiate(cameraPrefab);
        camera.GetComponent<CameraControllerOnline>().player = this.gameObject;         //カメラにアタッチしてあるスクリプトのpublic変数にGameObjectを入れる
        }
        // Turns off the scene camera's listener so only one AudioListener stays active.
        GameObject.FindWithTag("MainCamera").GetComponent<AudioListener>().enabled = false;
        

    }
    public void Hantei1(){
    TamaUti = false;
    }
    public void Hantei2(){
        TamaUti = true;
    }
    private void OnTriggerStay2D(Collider2D other){
        if(other.gameObject.tag == "Floor"){
            onGround = true;
            
            // Parenting to a moving floor makes the player ride it; the scale inverse cancels the
            // parent's scale so the player keeps its world size, for example a parent scale of 2
            // gives a local scale of 0.5; the signs keep the facing and the flip.
            if(other.transform.parent.gameObject.tag == "MoveFloor"){ 
                transform.parent = other.transform.parent;
               
               
                gameObject.transform.localScale = new Vector3(Mathf.Sign(transform.localScale.x)/other.transform.parent.lossyScale.x,Mathf.Sign(transform.localScale.y)/other.transform.parent.lossyScale.y,1/other.transform.parent.lossyScale.z);
           }
        }
        // Touching a wall clears grounded so a jump can't start off a wall.
        if(other.gameObject.tag == "Kabe"){
            onGround = false;
        }
           
    }
    private void OnTriggerExit2D(Collider2D col){
        if(col.gameObject.tag == "Floor"){
            onGround =false;
            // Leaving a floor also leaves a moving floor that the player rode.
            transform.parent = null;
        }
    }
    private void OnTriggerEnter2D(Collider2D col){
        // Falling into a pit or magma resets gravity to the normal downward 3 and moves the player
        // to the last checkpoint.
        if(col.gameObject.tag == "Naraku" ||col.gameObject.tag == "Magma"){
            Debug.Log("Miss");
            rigid2D.gravityScale = 3f;
            gameObject.transform.position = CheckPos;
        }
        if(col.gameObject.tag == "Tama" && Hitted == false){
            AudioSource.PlayClipAtPoint(clip3,transform.position);
            Debug.Log("Hit");
            Destroy(col.gameObject);
            // A Tama hit launches the player 20 units per second along its own up, which points
            // downward when flipped.
            rigid2D.velocity = transform.up*20f;
        }
        if(col.gameObject.tag == "Tama2" && Hitted == false ){
            AudioSource.PlayClipAtPoint(clip4,transform.position);
            Debug.Log("Hit");
            // Hitted blocks further hits until the short cooldown in Update runs out, so one shot
            // flips gravity only once.
            Hitted = true;
            Destroy(col.gameObject);
            rigid2D.gravityScale *=-1f;
        }
        
        
        if(col.gameObject.tag == "Flag"){
            col.GetComponent<ParticleSystem>().Play();
            col.GetComponent<AudioSource>().Play();
            // Passes the flag's position to every client as an RPC argument.
            photonView.RPC("CheckPoint",RpcTarget.All,col.gameObject.transform.position);
        }
         
    }
    [PunRPC]
    private void CheckPoint(Vector3 flag){
        CheckPos = flag;
    }
    [PunRPC]
    private void Jump(float x){
        // x is ±1 from the caller and chooses the jump direction to match the current gravity
        // sign.
        rigid2D.velocity = transform.up*x*jumpForce;
    }
    // Update is called once per frame
    void Update()
    {
        // Flips the sprite upside down while gravity is reversed, and back when it is normal.
        if(rigid2D.gravityScale < 0){
            Vector3 myScale = this.transform.localScale;
            myScale.y = -Mathf.Abs(myScale.y);
            transform.localScale = myScale;
        }
        if(rigid2D.gravityScale > 0){
            Vector3 myScale = this.transform.localScale;
            myScale.y = Mathf.Abs(myScale.y);
            transform.localScale = myScale;
        }

        //被弾後の判定時間
        if (Hitted == true) {
            // delta is reset when the cooldown ends, so every hit gets the whole span.
            delta += Time.deltaTime;
            if (delta > span) {
                Hitted = false;
                delta = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.Space) && onGround)
        {
            if(photonView.IsMine){
            AudioSource.PlayClipAtPoint(clip5,transform.position);
            if(rigid2D.gravityScale < 0){
                photonView.RPC("Jump", RpcTarget.All,-1f);
            }
            else{
                photonView.RPC("Jump", RpcTarget.All,1f);
                }
            }
        }

        // R sends the player back to the last checkpoint.
        if(Input.GetKey(KeyCode.R)){
            if(photonView.IsMine){
            gameObject.transform.position = CheckPos;
            }
        }

        if(Input.GetKey(KeyCode.D)){
            if(photonView.IsMine){
            key = 1;
          if(Input.GetKey(KeyCode.LeftShift)){
            // As to the left, Shift moves at 1.5x WalkSpeed and no Shift at 1x.
            transform.Translate(1.5f * WalkSpeed * Time.deltaTime, 0, 0);
            Vector3 myScale = this.transform.localScale;
                myScale.x = Mathf.Abs(myScale.x);
                transform.localScale = myScale;
              } 
              else{
            transform.Translate(WalkSpeed * Time.deltaTime, 0, 0);
            Vector3 myScale = this.transform.localScale;
                myScale.x = Mathf.Abs(myScale.x);
                transform.localScale = myScale;
              } 
            }
        }

        if(Input.GetKey(KeyCode.A)){
            if(photonView.IsMine){
            key = -1;
            if(Input.GetKey(KeyCode.LeftShift)){
                transform.Translate(-1.5f*WalkSpeed*Time.deltaTime,0,0);
                Vector3 myScale = this.transform.localScale;
                myScale.x = -Mathf.Abs(myScale.x);
                transform.localScale = myScale;  
            }
            else{
            // Without Shift, left is 1x WalkSpeed, as right is.
            transform.Translate(-1f*WalkSpeed*Time.deltaTime,0,0);
            Vector3 myScale = this.transform.localScale;
                myScale.x = -Mathf.Abs(myScale.x);
                transform.localScale = myScale;
            }
            }
        }
        if (Input.GetMouseButtonDown(0) && TamaUti)
        {
           if(photonView.IsMine){
            // Firing runs on every client through an RPC, so each client spawns its own local,
            // unsynced shot.
            photonView.RPC("FireTama", RpcTarget.All, key);
            }
        }

        //右クリックで、大きい弾を発射
        if (Input.GetMouseButtonDown(1) && TamaUti)
        {
            if(photonView.IsMine){
            photonView.RPC("FireTama2", RpcTarget.All, key);
            }
        }
    }
    [PunRPC]
    void FireTama(int look){
            AudioSource.PlayClipAtPoint(clip1,transform.position);
            var tama = Instantiate(TamaPrefab);
            tama.GetComponent<Tama1Online>().Nlook = look;
            // The shot appears one unit in front of the player on the side it faces.
            tama.transform.position = new Vector3(look*1 + this.transform.position.x,this.transform.position.y,0);
    }
    [PunRPC]
    void FireTama2(int look){
            AudioSource.PlayClipAtPoint(clip2,transform.position);
            var tama = Instantiate(Tama2Prefab);
            // Reads Tama1Online from the Tama2 prefab as well, so that prefab must carry
            // Tama1Online.
            tama.GetComponent<Tama1Online>().Nlook = look;
            tama.transform.position = new Vector3(look*1 + this.transform.position.x,this.transform.position.y,0);
    }
}
