/*
 * Start shows MainMenu as a child and hands the first Manager-tagged object to wizwall. Clicking a
 * collider whose name is an integer picks a GameMenus index from the main menu, then a task from
 * that game menu. Picking a task destroys the menu, hides the wall and calls PractiseGameGo.
 * Clicking Manager's CreditBackground acts as back: to the main menu, into Backtomain, or into
 * abrupt during play. onagain rebuilds the last game menu and shows the wall again.
 */
using UnityEngine;

public class Practise : MonoBehaviour {
    public GameObject MainMenu;
    public GameObject[] GameMenus;
    public GameObject wizwall;

    GameObject Manager;

    /// <summary>
    /// Index into GameMenus picked on the main menu, reused by onagain and PractiseGameGo.
    /// </summary>
    int gamemenu;

    /// <summary>
    /// True while the main menu is shown, false while a game menu is.
    /// </summary>
    bool mainmenu;

    GameObject currentmenu;

    public bool gameplaying;

    public void onagain()
    {
        gameplaying = false;

        // Uses the main menu prefab's position for every game menu.
        currentmenu = Instantiate(GameMenus[gamemenu], MainMenu.transform.position, MainMenu.transform.rotation) as GameObject;

        currentmenu.transform.parent = transform;

        wizwall.renderer.enabled = true;
        wizwall.GetComponent<WizWall>().enabled = true;
    }

	// Use this for initialization
	void Start () {
        gameplaying = false;

        gamemenu = 0;

        mainmenu = true;

        currentmenu = Instantiate(MainMenu, MainMenu.transform.position, MainMenu.transform.rotation) as GameObject;

        currentmenu.transform.parent = transform;

        // Keeps only the first Manager-tagged object; with none, Manager stays null.
        foreach( GameObject go in GameObject.FindGameObjectsWithTag("Manager"))
        {
            Manager = go;
            break;
        }

        wizwall.GetComponent<WizWall>().Manager = Manager;
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            // The back button is tested before any raycast, so a click on it never also picks a
            // menu item.
            if (Manager.GetComponent<Manager>().CreditBackground.guiTexture.HitTest(Input.mousePosition))
            {
                if (!gameplaying)
                {
                    if (mainmenu)
                    {
                        Manager.GetComponent<Manager>().Backtomain();
                    }
                    else
                    {
                        mainmenu = true;
                        Destroy(currentmenu);

                        currentmenu = Instantiate(MainMenu, MainMenu.transform.position, MainMenu.transform.rotation) as GameObject;

                        currentmenu.transform.parent = transform;
                    }
                }
                else
                {
                    gameplaying = false;
                    Manager.GetComponent<Manager>().abrupt();
                }
            }
            else if(!gameplaying)
            {
                // Menu items are found by raycast from the main camera; Wizard-tagged hits are
                // ignored.
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    GameObject obj = hit.collider.transform.gameObject;
                    if (obj.tag != "Wizard")
                    {
                        print(obj.name);
                        if (mainmenu)
                        {
                            // The item name is the menu index: an item named 2 opens GameMenus[2].
                            // A name that is not a number makes int.Parse throw.
                            gamemenu = int.Parse(obj.name);
                            mainmenu = false;

                            Destroy(currentmenu);

                            currentmenu = Instantiate(GameMenus[gamemenu], MainMenu.transform.position, MainMenu.transform.rotation) as GameObject;

                            currentmenu.transform.parent = transform;
                        }
                        else
                        {
                            // On a game menu, the item name is the task number passed with
                            // gamemenu.
                            int task = int.Parse(obj.name); 

                            Destroy(currentmenu);

                            // The wall is disabled and hidden during play, and onagain turns it
                            // back on.
                            wizwall.GetComponent<WizWall>().enabled = false;
                            wizwall.renderer.enabled = false;
                            gameplaying = true;

                            Manager.GetComponent<Manager>().PractiseGameGo(gamemenu, task);
                        }
                    }
                }
            }
        }
	}
}
