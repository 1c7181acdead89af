using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    [HideInInspector]
    public ItemStats importItem;

    Image[] spriteRenderers;

    void Start()
    {
		spriteRenderers = GetComponentsInChildren<Image>();
		spriteRenderers[2].enabled = false;
		spriteRenderers[4].enabled = false;
		spriteRenderers[6].enabled = false;
        PlayerStats.inventory = GetComponent<Inventory>();
	}

    public void AddToInventory(ItemStats item)
    {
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

        PlayerStats.statManager.UpdateText();
    }

    void UpdateInventorySlot(int slotNum)
    {
        spriteRenderers[slotNum].sprite = importItem.itemSprite;
        spriteRenderers[slotNum].enabled = true;
    }
}
