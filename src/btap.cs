using UnityEngine;
using DG.Tweening;



/// <summary>
/// Menu button handler; the tag picks which touch message GGM receives.
/// </summary>
public class btap : MonoBehaviour
{
    public GameObject GGM;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    public void tapon()
    {

        // SendMessage requires GGM to have a method with that exact name, or Unity logs an error.
        // A tag matching none of the four sends nothing.
        if (this.tag=="battle")
        {

            GGM.SendMessage("touch_battle");


        }
        else if(this.tag=="casino")
        {

            GGM.SendMessage("touch_casino");
        }
        else if (this.tag == "siro")
        {

            GGM.SendMessage("touch_oto");
        }
        else if (this.tag == "modoru")
        {

            GGM.SendMessage("touch_modoru");
        }
    }

}
