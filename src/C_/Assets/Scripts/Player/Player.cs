/*
 * Runs on the player object. At start it stores the player's sibling components, the game manager
 * and the stat manager in PlayerStats' static fields, so other scripts can reach them. Each frame
 * it toggles the stat and inventory canvases on key presses and steps the minimap or main camera
 * zoom. The blocked flag, set and cleared by zoomDelay, gates repeated steps. LateUpdate then
 * fixes the rotation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour {
    
    [SerializeField]
    public Camera minimapCamera;

    [SerializeField]
    public Camera mainCamera;

    private Quaternion defaultRotation;

    bool blocked;

    public GameObject statsScreen;

    public void Start(){
        defaultRotation.Set(0f, 0f, 0f, 0f);
        PlayerStats.shooting = gameObject.GetComponent<Shooting>();
        PlayerStats.playerHealth = gameObject.GetComponent<PlayerHealth>();
        PlayerStats.playerXP = gameObject.GetComponent<XP>();
        PlayerStats.playerGold = gameObject.GetComponent<Gold>();
        // Needs an object tagged GameManager in the scene; if none exists the lookup returns null
        // and GetComponent throws.
        PlayerStats.gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
        PlayerStats.statManager = statsScreen.GetComponentInChildren<StatManager>();
    }

    public void Update(){
        //opens stat screen on button press
        if (Input.GetKeyDown(KeyCode.B)){
            // Toggles only the Canvas component, so the stats screen object stays active while
            // hidden; the text is refreshed on each toggle.
            statsScreen.gameObject.GetComponent<Canvas>().enabled = !statsScreen.gameObject.GetComponent<Canvas>().enabled;
            //updates stats with latest stats from their scripts
            PlayerStats.statManager.UpdateText();
        }
        //opens inventory screen
        if (Input.GetKeyDown(PlayerStats.inventoryBind)){
            PlayerStats.inventory.gameObject.GetComponent<Canvas>().enabled = !PlayerStats.inventory.gameObject.GetComponent<Canvas>().enabled;
        }

        //controls zoom
        if (Input.GetKey(KeyCode.Minus) && !Input.GetKey(KeyCode.LeftControl) && minimapCamera.orthographicSize < 20 && !blocked){
            // Without LeftControl, Minus widens the minimap one unit at a time up to 20 and Equals
            // narrows it down to 5; with LeftControl, the main camera moves between 2 and 9.
            minimapCamera.orthographicSize += 1;
            // GetKey is true every held frame, so the flag blocks further steps until zoomDelay
            // resumes after at least 0.01 s, usually the next frame.
            StartCoroutine(zoomDelay());
        }

        if (Input.GetKey(KeyCode.Equals) && !Input.GetKey(KeyCode.LeftControl) && minimapCamera.orthographicSize > 5 && !blocked){
            minimapCamera.orthographicSize -= 1;
            StartCoroutine(zoomDelay());    
        }

        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.Minus) && mainCamera.orthographicSize < 9 && !blocked){
            mainCamera.orthographicSize += 1;
            StartCoroutine(zoomDelay());
        } 

        if (Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.Equals) && mainCamera.orthographicSize > 2 && !blocked){
            mainCamera.orthographicSize -= 1;
            StartCoroutine(zoomDelay());
        }
    }

    //makes sure player rotation doesn't change
    public void LateUpdate(){
        // Runs after every Update, so the aim rotation Shooting gives this same transform in its
        // Update is overwritten before rendering.
        transform.rotation = defaultRotation;
    }

    IEnumerator zoomDelay(){
        blocked = true;
        yield return new WaitForSeconds(0.01f);
        blocked = false;
    }
}
