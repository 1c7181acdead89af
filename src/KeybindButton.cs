/*
 * Component whose Start and Update callbacks have empty bodies, so it does nothing.
 */
using UnityEngine;
using TMPro;

public class KeybindButton : MonoBehaviour
{
    void Start()
    {
    }
    
    void Update()
    {
    }
}
