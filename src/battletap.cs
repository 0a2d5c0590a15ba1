using UnityEngine;
using DG.Tweening;



/// <summary>
/// Button handler that forwards a press to GGM; the object's tag decides whether the battle or main
/// screen is requested.
/// </summary>
public class battletap : MonoBehaviour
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


    public void baton()
    {

        // Tags other than "bb" and "mb" do nothing.
        if (this.tag == "bb")
        {

            GGM.SendMessage("battle_on");


        }
        else if (this.tag == "mb")
        {

            GGM.SendMessage("main_on");
        }
    }

}
