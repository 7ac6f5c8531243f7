/*
 * Opens the named child of "Panel" together with its dark overlay when this object is clicked. The
 * shared QuitGameScript.isPanelOpen flag records that a panel is open.
 */
using UnityEngine;

public class OpenPanelScript : MonoBehaviour {
    public string panel;
    private GameObject panelGO;
    private GameObject darkGO;

    public bool allowMultiplePanel = false;

	// Use this for initialization
	void Start () {
        panelGO = GameObject.Find("Panel").transform.FindChild(panel).gameObject;
        darkGO = GameObject.Find("Panel").transform.FindChild("dark").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 mousePosition = Input.mousePosition;
			Vector2 worldPosition = Camera.main.ScreenToWorldPoint(mousePosition);
			RaycastHit2D hit = Physics2D.Raycast(worldPosition, Vector2.zero);

            if (hit)
            {
                // In single-panel mode a click does nothing while any panel is marked open, so
                // panels can't stack.
                if (!allowMultiplePanel)
                {
                    if (hit.collider.gameObject == gameObject && QuitGameScript.isPanelOpen == false)
                    {
                        panelGO.SetActive(true);
                        darkGO.SetActive(true);
                        QuitGameScript.isPanelOpen = true;
                    }
                }
                else
                {
                    // In multiple-panel mode the open flag is ignored, but it is still set so
                    // Escape handling sees a panel.
                    if (hit.collider.gameObject == gameObject)
                    {
                        panelGO.SetActive(true);
                        darkGO.SetActive(true);
                        QuitGameScript.isPanelOpen = true;
                    }
                }
            }
		}
	}
}
