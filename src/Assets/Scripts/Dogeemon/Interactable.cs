using UnityEngine;
using UnityEngine.UI;

public class Interactable : MonoBehaviour
{
    //rebind the dialog box to a readable form
    public Dialogue dialogue;

    private bool IsInteractable;
    private bool IsObtainable;
    private bool shopOpenable;
    private bool shrineOpenable;
    private bool questsOpenable;
    
    //stats of the item given to the player when picked up
    public ItemStats itemStats;

    public GameManager gameManager;
    public Shop[] itemsInShop;
    public AbilityShot[] abilityShots;
    public Sprite[] abilityIcons;

    private Canvas[] popups;

    public void Start()
    {
        // Gets all popups on item
        popups = GetComponentsInChildren<Canvas>();
    }

    //triggers dialog when called
    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
    }

    //checks if the player is inside the interaction ring and sets the certain booling true
    //serves as more of a massive if statement
    private void OnTriggerEnter2D(Collider2D collision)
    {

        //if the player enters the zone it sets IsInteractable to true after checking the NPC tag
        if (collision.CompareTag("Player") && gameObject.CompareTag("NPC"))
        {
            IsInteractable = true;
        }
        //if the player enters the zone it sets IsObtainable to true after checking the Item tag
        if (collision.CompareTag("Player") && gameObject.CompareTag("Item"))
        {
            IsObtainable = true;
        }
        //if the player enters the zone it sets shopOpenable  to true after checking the Blacksmith tag
        if (collision.CompareTag("Player") && gameObject.CompareTag("Blacksmith"))
        {
            shopOpenable = true;
        }
        //if the player enters the zone it sets shrineOpenable  to true after checking the Shrine tag
        if (collision.CompareTag("Player") && gameObject.CompareTag("Shrine"))
        {
            shrineOpenable = true;
        }
        //if the player enters the zone it sets questsOpenable to true after checking the Guide tag
        if (collision.CompareTag("Player") && gameObject.CompareTag("Guide"))
        {
            questsOpenable = true;
        }
    }

    //checks if the player is OUTSIDE the interaction ring and sets all booleans false
    private void OnTriggerExit2D(Collider2D collision)
    {
        //set all the bools false once the player is outside the interaction ring
        if (collision.CompareTag("Player"))
        {
            IsInteractable = false;
            IsObtainable = false;
            shopOpenable = false;
            shrineOpenable = false;
            questsOpenable = false;

            //disables all the UI elements in case the player didnt hit E or left the interaction ring
            gameManager.CloseShop();
            gameManager.CloseShrine();
            gameManager.CloseQuests();

            //reenables shooting incase its disabled
            PlayerStats.shooting.enabled = true;
        }
    }

    //main code block that checks for interactions
    private void Update()
    {
        //checks if the player is in an interactable area with an npc AND has pressed the "E" key
        //triggers the dialog and reads the dialog as well as disable the shooting,
        //and make sure no duplicate inventories are made
        if (Input.GetKeyDown(KeyCode.E) && IsInteractable)
        {
            TriggerDialogue();
            PlayerStats.inventory.gameObject.GetComponent<Canvas>().enabled = false;
            DisableShooting();
        }
        //look for interactable item and if player is in collider
        else if (Input.GetKeyDown(KeyCode.E) && IsObtainable)
        {
            PlayerStats.inventory.AddToInventory(itemStats);
            Destroy(gameObject);
            DisableShooting();
        }
        //check if the player is in an interactable area with a blacksmith AND pressed "E"
        //if true, opens blacksmith UI, disables shooting again, loops through every shop in the gameObject to make the item in the shop get
        //locked or not depending on if the player can afford it or not
        else if (Input.GetKeyDown(KeyCode.E) && shopOpenable)
        {
            gameManager.OpenShop();
            itemsInShop = GetComponentsInChildren<Shop>();
            foreach (Shop shop in itemsInShop)
            {
                shop.CheckPrice();
            }
            DisableShooting();
        }
        //check if the player is in an interactable area with a shrine AND pressed "E"
        //if true, opens shrine UI and disables shooting again,
        else if (Input.GetKeyDown(KeyCode.E) && shrineOpenable)
        {
            gameManager.OpenShrine();
            DisableShooting();
        }
        //check if the player is in an interactable area with a guide AND pressed "E"
        //if true, opens quest boards UI and disables shooting again,
        else if (Input.GetKeyDown(KeyCode.E) && questsOpenable)
        {
            gameManager.OpenQuests();
            DisableShooting();
        }
    }

    //disables the shooting
    public void DisableShooting()
    {
        PlayerStats.shooting.enabled = false;
    }

    //enables the shooting
    public void EnableShooting()
    {
        PlayerStats.shooting.enabled = true;
    }

    public void SelectStun()
    {
        PlayerStats.abilityActive = true;
        PlayerStats.abilityShot = abilityShots[0];
        PlayerStats.shooting.abilityIcon.sprite = abilityIcons[0];

        gameManager.shrine.SetActive(false);
    }

    public void SelectParalyze()
    {
        PlayerStats.abilityActive = true;
        PlayerStats.abilityShot = abilityShots[1];
        PlayerStats.shooting.abilityIcon.sprite = abilityIcons[1];

        gameManager.shrine.SetActive(false);
    }

    public void SelectBleeding()
    {
        PlayerStats.abilityActive = true;
        PlayerStats.abilityShot = abilityShots[2];
        PlayerStats.shooting.abilityIcon.sprite = abilityIcons[2];

        gameManager.shrine.SetActive(false);
    }

    // The following will disable and enable popups

    public void OpenPopup(int popupNumber)
    {
        ClosePopup(1);
        ClosePopup(2);
        ClosePopup(3);

        switch (popupNumber)
        {
            case 1:
                popups[1].enabled = true;
                break;

            case 2:
                popups[2].enabled = true;
                break;

            case 3:
                popups[3].enabled = true;
                break;

            default:
                break;
        }
    }

    public void ClosePopup(int popupNumber)
    {
        switch (popupNumber)
        {
            case 1:
                popups[1].enabled = false;
                break;

            case 2:
                popups[2].enabled = false;
                break;

            case 3:
                popups[3].enabled = false;
                break;

            default:
                break;
        }
    }


}
