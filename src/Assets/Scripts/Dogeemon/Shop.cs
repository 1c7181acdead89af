using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour
{
    //main reason for not using scriptable object is we dont mind manually assigning data since its not too much of a hassle

    //reference to the items being sold
    public ItemStats[] itemStats;

    //keeps track of how many items have been sold and  moves to the next item in the scriptable object
    //E.G from leather amour to chain armour
    private int armourNumber;
    private int accessoryNumber;

    //used so when a certain condition is met it sets all to gameObject false
    public Canvas mainCanvas;

    //text of the item in the shop
    public Text upgradedText;

    //Makes the price increase every time an item gets sold.
    public int itemCost;

    //reference to the text for changing and displaying the updated cost for each buy
    public Text itemCostText;

    //reference to button
    public Button purchaseButton;

    //reference to text
    public Text upgradeText;

    //reference to reference i mean other shops
    public Shop otherShop;

    //updates site by checking the price level once loaded
    private void Start()
    {
        CheckPrice();
    }

    //determines if someone has enough gold to buy the item and then locks or un locks the item to be bought
    public void CheckPrice()
    {
        if (PlayerStats.gold < itemCost)
        {
            DisableButton();
        }
        else
        {
            EnableButton();
        }
    }

    //disables button if gold is below item cost
    public void DisableButton()
    {
        purchaseButton.interactable = false;
        upgradeText.color = Color.red;
    }
    //enables button if gold is above item cost
    public void EnableButton()
    {
        purchaseButton.interactable = true;
        upgradeText.color = Color.green;
    }

    //subtracts the gold required and metas the cost of the next item  
    public void PurchaseItem()
    {
        // If the shop contains stats of type armour
        if (itemStats[0].type == "armour")
        {
            PlayerStats.inventory.AddToInventory(itemStats[armourNumber]);
            armourNumber++;

            // Disable components on this class and display the text, if item has been maxed
            if (armourNumber == itemStats.Length)
            {
                purchaseButton.gameObject.SetActive(false);
                GetComponentsInChildren<Image>()[1].enabled = false;
                upgradedText.gameObject.SetActive(true);
            }
            // Else display item increments
            else
            {
                GetComponentsInChildren<Image>()[1].sprite = itemStats[armourNumber].itemSprite;
            }
        }
        // If the shop contains stats of type accessory
        else if (itemStats[0].type == "accessory")
        {
            PlayerStats.inventory.AddToInventory(itemStats[accessoryNumber]);
            accessoryNumber++;

            if (accessoryNumber == itemStats.Length)
            {
                purchaseButton.gameObject.SetActive(false);
                GetComponentsInChildren<Image>()[1].enabled = false;
                upgradedText.gameObject.SetActive(true);
            }
            else
            {
                GetComponentsInChildren<Image>()[1].sprite = itemStats[accessoryNumber].itemSprite;
            }
        }


        PlayerStats.playerGold.updateGold(-itemCost);

        // Multiplies the item cost by 2 once purchased
        itemCost *= 2;

        // Make itemCost into a string text so it can be put on site
        itemCostText.text = itemCost.ToString();

        otherShop.CheckPrice();
        CheckPrice();
    }
}
