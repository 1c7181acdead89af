/*
 * Equips an item into one of three slots by its type string, showing its sprite in the matching
 * child Image and pushing its stats into PlayerStats before refreshing the stat text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    [HideInInspector]
    public ItemStats importItem;

    Image[] images;

    void Start()
    {
		images = GetComponentsInChildren<Image>();
		// Child images 2, 4 and 6 are the weapon, armour and accessory slot icons, hidden until an
		// item fills them.
		images[2].enabled = false;
		images[4].enabled = false;
		images[6].enabled = false;
        PlayerStats.inventory = GetComponent<Inventory>();
	}

    public void AddToInventory(ItemStats item)
    {
        // Stored first because UpdateInventorySlot reads the sprite from this field.
        importItem = item;

        switch (item.type)
        {
            case "weapon":
                UpdateInventorySlot(2);
                PlayerStats.projectile.InitialiseProjectile(item.name, item.minDamage, item.maxDamage, item.projectileSprite, item.lifetime, item.speed, item.angleCorrection);
                break;
            case "armour":
                UpdateInventorySlot(4);
                PlayerStats.defence = item.defence;
                break;
            case "accessory":
                UpdateInventorySlot(6);
                PlayerStats.initialHealth = item.health;
                PlayerStats.health = item.health;
                PlayerStats.playerHealth.UpdateHealth(0);
                break;
        }

        // Runs for any type, including one that matches no case and changes nothing else.
        PlayerStats.statManager.UpdateText();
    }

    void UpdateInventorySlot(int slotNum)
    {
        images[slotNum].sprite = importItem.itemSprite;
        images[slotNum].enabled = true;
    }
}
