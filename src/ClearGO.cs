/*
 * Menu option toggles read by other scripts each frame. j is the costume (1, 2 or 3) and shows the
 * maid or ganso object. l is 1 or 2 and turns the ex mode display on or off. In ex mode it also
 * writes i and exMode into SelectController.
 */
using UnityEngine;

public class ClearGO : MonoBehaviour
{
    GameObject sel;
    [SerializeField] GameObject ex;
    [SerializeField] GameObject maid;
    [SerializeField] GameObject ganso;
    [SerializeField] GameObject Batu;
    public int j = 1;
    public int l = 1;


        
    void Start()
    {
        sel = GameObject.Find("SelectController");

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.J))
        {
            GetComponent<AudioSource>().Play();
            // J only returns to 1 from 2, so pressing J while j is 3 gives 2. R works the same way
            // for 3.
            if (j == 2)
            {
                j = 1;

            }
            else
            {
                j = 2;
            }

        }
        if (Input.GetKeyDown(KeyCode.R))
        {
            GetComponent<AudioSource>().Play();
            if (j == 3)
            {
                j = 1;

            }
            else
            {
                j = 3;
            }

        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            GetComponent<AudioSource>().Play();
            l++;
        }
        // The wrap runs right after the increment, so pressing L at 2 makes 3 and this resets it
        // to 1 in the same frame. l only ever reads as 1 or 2.
        if (l >= 3)
        {
            l = 1;
        }



        if (j == 2)
        {
            maid.gameObject.SetActive(true);
        }
        else
        {
            maid.gameObject.SetActive(false);
        }

        if (j == 3)//ガンソード
        {
            ganso.gameObject.SetActive(true);
        }
        else
        {
            ganso.gameObject.SetActive(false);
        }

        // This runs every frame, so while l is 2 SelectController's cursor stays pinned at 2 and
        // exMode stays on. SelectController ignores W and S while exMode is on.
        if (l == 1)
        {
            Batu.gameObject.SetActive(false);
            ex.gameObject.SetActive(false);
            sel.GetComponent<SelectController>().exMode = false;
        }


        else if (l == 2)
        {
            Batu.gameObject.SetActive(true);
            ex.gameObject.SetActive(true);
            sel.GetComponent<SelectController>().i = 2;
            sel.GetComponent<SelectController>().exMode = true;
        }
    }

}
