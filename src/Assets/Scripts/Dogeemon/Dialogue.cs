/*
 * Holds a speaker's name and the sentences of one dialogue exchange.
 */
using UnityEngine;

[System.Serializable]
public class Dialogue
{
    public string name;
    [TextArea(3, 10)]
    public string[] sentences;
}
