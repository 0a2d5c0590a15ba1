using UnityEngine;
using DG.Tweening;



/// <summary>
/// Title button handler; it always asks GGM to show the title screen.
/// </summary>
public class titletap : MonoBehaviour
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


    public void titleon()
    {

       GGM.SendMessage("title_on");
    }
}
