/*
 * Switches between menus, the game scene and overlay panels in response to UI buttons. Full
 * screens swap by toggling whole GameObjects, while shop, shrine, quests and tutorial pages are
 * shown or hidden by enabling their Canvas, so their objects stay active while hidden. Escape
 * toggles the in-game options menu and the main scene against each other.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public GameObject mainScene;
    public GameObject mainMenu;
    public GameObject startMenu;
    public GameObject optionsMenu;
    public GameObject deathScreen;
    public GameObject shop;
    public GameObject shrine;
    public GameObject quests;
    public GameObject tutorial;
    public GameObject firstTutorial;
    public GameObject secondTutorial;
    public GameObject optionsMenuInGame;
    public Camera minimapCamera;

    public void LoadStartScene()
    {
        mainMenu.SetActive(false);
        startMenu.SetActive(true);
    }

    /// <summary>
    /// On the first launch the tutorial is shown instead of the main scene; CloseTutorial activates
    /// the main scene afterward.
    /// </summary>
    public void LoadGameFirstTime()
    {
        startMenu.SetActive(false);
        tutorial.SetActive(true);
    }

    public void LoadGame()
    {
        startMenu.SetActive(false);
        mainScene.SetActive(true);
    }

    public void MainToOptions()
    {
        mainMenu.SetActive(false);
        optionsMenu.SetActive(true);
    }

    public void OptionsToMain()
    {
        optionsMenu.SetActive(false);
        mainMenu.SetActive(true);
    }

    public void MainToDeath()
    {
        mainScene.SetActive(false);
        deathScreen.SetActive(true);
    }

    public void DeathToMenu()
    {
        deathScreen.SetActive(false);
        mainMenu.SetActive(true);
    }

    /// <summary>
    /// Only the Canvas is toggled, so the shop object and its scripts stay active.
    /// </summary>
    public void OpenShop()
    {
        shop.gameObject.GetComponent<Canvas>().enabled = true;
    }

    public void CloseShop()
    {
        shop.gameObject.GetComponent<Canvas>().enabled = false;
    }

    public void OpenShrine()
    {
        shrine.gameObject.GetComponent<Canvas>().enabled = true;
    }

    public void CloseShrine()
    {
        shrine.gameObject.GetComponent<Canvas>().enabled = false;
    }

    public void OpenQuests()
    {
        quests.gameObject.GetComponent<Canvas>().enabled = true;
    }

    public void CloseQuests()
    {
        quests.gameObject.GetComponent<Canvas>().enabled = false;
    }

    /// <summary>
    /// Enables the first page because CloseTutorial leaves only the second page's Canvas disabled,
    /// so reopening starts on page one.
    /// </summary>
    public void OpenTutorialFromGame()
    {
        tutorial.SetActive(true);
        firstTutorial.gameObject.GetComponent<Canvas>().enabled = true;
        mainScene.SetActive(false);
    }

    public void FirstToSecond()
    {
        firstTutorial.gameObject.GetComponent<Canvas>().enabled = false;
        secondTutorial.gameObject.GetComponent<Canvas>().enabled = true;
    }

    public void CloseTutorial()
    {
        mainScene.SetActive(true);
        secondTutorial.gameObject.GetComponent<Canvas>().enabled = false;
        tutorial.SetActive(false);
    }

    public void OpenOptions()
    {
        mainScene.SetActive(false);
        optionsMenuInGame.SetActive(true);
    }

    public void CloseOptions()
    {
        optionsMenuInGame.SetActive(false);
        mainScene.SetActive(true);
    }

    public void Quit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Goes through PlayerStats.gameManager rather than this instance. The two objects are flipped
    /// independently, so the swap depends on exactly one of them being active when Escape is
    /// pressed.
    /// </summary>
    public void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            PlayerStats.gameManager.optionsMenuInGame.SetActive(!PlayerStats.gameManager.optionsMenuInGame.activeSelf);
            PlayerStats.gameManager.mainScene.SetActive(!PlayerStats.gameManager.mainScene.activeSelf);
        }
    }
}
