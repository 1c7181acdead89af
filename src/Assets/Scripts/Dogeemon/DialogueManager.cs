using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DialogueManager : MonoBehaviour
{
    private Queue<string> sentences;
    public Text nameText;
    public Text dialogueText;
    public Animator animator;

    private void Start()
    {
        sentences = new Queue<string>();
    }

    private void Update()
    {
        // On key press displays sentence
        if (Input.GetKeyDown(KeyCode.K))
        {
            DisplayNextSentence();
        }
    }

    // Starts dialogue and sets box on
    public void StartDialogue(Dialogue dialogue)
    {
        animator.SetBool("IsOpen", true);

        nameText.text = dialogue.name;

        // Clears queue of sentences 
        sentences.Clear();

        // Loops over sentence array, adding to queue
        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        // Displays first sentence
        DisplayNextSentence();
    }

    // Prints sentence with letter by letter effect
    public void DisplayNextSentence()
    {
        // Ends dialogue when no sentences are found
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        string sentence = sentences.Dequeue();
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
    }

    // Loops through sentence character by character
    IEnumerator TypeSentence(string sentence)
    {
        // Resets dialogue text
        dialogueText.text = "";

        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            yield return null;
        }
    }

    // Reset animator to close dialogue box
    public void EndDialogue()
    {
        animator.SetBool("IsOpen", false);
    }
}
