/*
 * Button handlers that hide the settings panel and open or close the rules panel, with both panels
 * assigned in the Inspector.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class SettingScript : MonoBehaviour

{





    public GameObject SettingPanel;



    public GameObject RulesPanel;







    // Use this for initialization

    void Start()

    {

       






    }



    // Update is called once per frame

    void Update()

    {







    }



    public void MainSettingBtn()

    {

        SettingPanel.SetActive(false);

    }



    /// <summary>
    /// Does the same as MainSettingBtn, so either button can close the settings panel.
    /// </summary>
    public void tapBtn()

    {

        SettingPanel.SetActive(false);

    }



    public void Rules()

    {
         // If Admanager.Instance is null, this call throws and RulesPanel stays hidden.
         Admanager.Instance.showvideo();
        RulesPanel.SetActive(true);

    }



    public void OKBtn()

    {

        RulesPanel.SetActive(false);

    }





}
