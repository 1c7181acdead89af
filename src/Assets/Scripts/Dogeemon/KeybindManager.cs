/*
 * Maintains the player's rebindable keys. Start writes default binds into PlayerStats and
 * registers them in the shared PlayerStats.keysInUse collection, along with the movement and other
 * fixed keys. Apply later reads the four input fields and moves a bind only when its new key is
 * not already registered. Start must run before Apply, because Apply's conflict test depends on
 * keysInUse holding every active key. Rejected keys are gathered into one message in errorBox,
 * which DestroyErrorBox hides three seconds later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeybindManager : MonoBehaviour
{
    public InputField inventory;
    public InputField dodge;
    public InputField ability1;
    public InputField ability2;
    /// <summary>
    /// Pending keys carried between Apply calls. After each Apply they equal the live binds again,
    /// so an empty or unparseable field keeps the current bind.
    /// </summary>
    private KeyCode invKey;
    private KeyCode dodgeKey;
    private KeyCode ability1Key;
    private KeyCode ability2Key;
    /// <summary>
    /// Rebuilt on each Apply from the raw text of every rejected field, each followed by a space.
    /// </summary>
    private string badKeys = "";
    public Image errorBox;
    private bool error;

    private void Start()
    {
        // Setting initial keybind values
        PlayerStats.inventoryBind = KeyCode.I;
        PlayerStats.dodgeBind = KeyCode.LeftShift;
        PlayerStats.ability1Bind = KeyCode.Alpha1;
        PlayerStats.ability2Bind = KeyCode.Alpha2;

        invKey = PlayerStats.inventoryBind;
        dodgeKey = PlayerStats.dodgeBind;
        ability1Key = PlayerStats.ability1Bind;
        ability2Key = PlayerStats.ability2Bind;

        // Adding movement keys to list, so theyre blocked from being rebinded
        PlayerStats.keysInUse.Add(KeyCode.W);
        PlayerStats.keysInUse.Add(KeyCode.A);
        PlayerStats.keysInUse.Add(KeyCode.S);
        PlayerStats.keysInUse.Add(KeyCode.D);

        // Adding initial keybinds for specific abilities
        PlayerStats.keysInUse.Add(PlayerStats.inventoryBind);
        PlayerStats.keysInUse.Add(PlayerStats.dodgeBind);
        PlayerStats.keysInUse.Add(PlayerStats.ability1Bind);
        PlayerStats.keysInUse.Add(PlayerStats.ability2Bind);

        // Adding in game keybinds to list, so theyre blocked from being rebinded
        PlayerStats.keysInUse.Add(KeyCode.Minus);
        PlayerStats.keysInUse.Add(KeyCode.Equals);
    }

    // The following methods are called in the settings menu in game

    // Sets binds to user input
    public void Apply()
    {
        error = false;
        badKeys = "";
        KeyCode key;

        // Parses input
        if (System.Enum.TryParse(inventory.text, true, out key) && System.Enum.IsDefined(typeof(KeyCode), key))
        {
            invKey = key;
        }
        if (System.Enum.TryParse(dodge.text, true, out key) && System.Enum.IsDefined(typeof(KeyCode), key))
        {
            dodgeKey = key;
        }
        if (System.Enum.TryParse(ability1.text, true, out key) && System.Enum.IsDefined(typeof(KeyCode), key))
        {
            ability1Key = key;
        }
        if (System.Enum.TryParse(ability2.text, true, out key) && System.Enum.IsDefined(typeof(KeyCode), key))
        {
            ability2Key = key;
        }

        // Removes old bind from list if inputted key doesnt conflict with current key list
        if (!PlayerStats.keysInUse.Contains(invKey))
        {
            PlayerStats.keysInUse.Remove(PlayerStats.inventoryBind);
            PlayerStats.inventoryBind = invKey;
            PlayerStats.keysInUse.Add(invKey);
        }
        // Informs user of error in bind if key already in use
        else if (invKey != PlayerStats.inventoryBind)
        {
            error = true;
            badKeys += inventory.text + " ";
            invKey = PlayerStats.inventoryBind;
        }
        if (!PlayerStats.keysInUse.Contains(dodgeKey))
        {
            PlayerStats.keysInUse.Remove(PlayerStats.dodgeBind);
            PlayerStats.dodgeBind = dodgeKey;
            PlayerStats.keysInUse.Add(dodgeKey);
        }
        else if (dodgeKey != PlayerStats.dodgeBind)
        {
            error = true;
            badKeys += dodge.text + " ";
            dodgeKey = PlayerStats.dodgeBind;
        }
        if (!PlayerStats.keysInUse.Contains(ability1Key))
        {
            PlayerStats.keysInUse.Remove(PlayerStats.ability1Bind);
            PlayerStats.ability1Bind = ability1Key;
            PlayerStats.keysInUse.Add(ability1Key);
        }
        else if (ability1Key != PlayerStats.ability1Bind)
        {
            error = true;
            badKeys += ability1.text + " ";
            ability1Key = PlayerStats.ability1Bind;
        }
        if (!PlayerStats.keysInUse.Contains(ability2Key))
        {
            PlayerStats.keysInUse.Remove(PlayerStats.ability2Bind);
            PlayerStats.ability2Bind = ability2Key;
            PlayerStats.keysInUse.Add(ability2Key);
        }
        else if (ability2Key != PlayerStats.ability2Bind)
        {
            error = true;
            badKeys += ability2.text + " ";
            ability2Key = PlayerStats.ability2Bind;
        }

        if (error)
        {
            errorBox.gameObject.SetActive(true);
            errorBox.GetComponentInChildren<Text>().text = "Conflict with key(s): \n" + badKeys;
            // A second Apply within three seconds schedules another hide while the first is still
            // pending, so the box can close sooner than three seconds after the later message.
            Invoke("DestroyErrorBox", 3f);
        }

        // Resets input boxes
        inventory.text = "";
        dodge.text = "";
        ability1.text = "";
        ability2.text = "";

        // Updates input box text
        inventory.GetComponentInChildren<Text>().text = "( " + PlayerStats.inventoryBind + " )";
        dodge.GetComponentInChildren<Text>().text = "( " + PlayerStats.dodgeBind + " )";
        ability1.GetComponentInChildren<Text>().text = "( " + PlayerStats.ability1Bind + " )";
        ability2.GetComponentInChildren<Text>().text = "( " + PlayerStats.ability2Bind + " )";
    }

    // Removes key combination error box 
    public void DestroyErrorBox()
    {
        // Hides the box without clearing its text; Apply rewrites the text before showing it
        // again.
        errorBox.gameObject.SetActive(false);
    }
}
