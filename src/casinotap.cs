using UnityEngine;
using DG.Tweening;



/// <summary>
/// Casino button handler with no tag check; every press asks GGM to open the casino.
/// </summary>
public class casinotap : MonoBehaviour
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


    public void casinoon() {

        GGM.SendMessage("casino_on");
    }
}
