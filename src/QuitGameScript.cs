/*
 * Handles the Escape key. With no panel marked open it quits the application. Otherwise it closes
 * whichever of the help and setting panels is active, through their ClosePanelScript.
 */
using UnityEngine;

public class QuitGameScript : MonoBehaviour {
    public static bool isPanelOpen = false;
    private ClosePanelScript closeHelpPanel;
    private ClosePanelScript closeSettingPanel;

    private GameObject helpPanelGO;
    private GameObject settingPanelGO;
	// Use this for initialization
	void Start () {
        // Both panels are looked up under "/Level/Panel" once in Start, so they must exist in the
        // scene at that time.
        helpPanelGO = GameObject.Find("/Level/Panel").transform.FindChild("HelpPanel").gameObject;
        settingPanelGO = GameObject.Find("/Level/Panel").transform.FindChild("SettingPanel").gameObject;

        closeHelpPanel = helpPanelGO.transform.FindChild("help_2").GetComponent<ClosePanelScript>();
        closeSettingPanel = settingPanelGO.transform.FindChild("help_2").GetComponent<ClosePanelScript>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // isPanelOpen is set by OpenPanelScript, so Escape quits only when no panel was opened
            // or the flag was cleared again.
            if (!isPanelOpen)
            {
                Application.Quit();
            }
            else
            {
                if (helpPanelGO.activeSelf == true)
                {
                    closeHelpPanel.closePanel();
                }
                if (settingPanelGO.activeSelf == true)
                {
                    closeSettingPanel.closePanel();
                }
            }
        }
	}
}
