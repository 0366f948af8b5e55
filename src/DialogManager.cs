/*
 * Plays a Dialog one line at a time. StartDialog loads both arrays into queues and shows the first
 * line, and each DisplayNextSentence call takes the next name and sentence together and types the
 * sentence one character per frame. When the sentence queue is empty, the next call hides the
 * panel, clears both texts and sets EndConversation, which the scene scripts poll to release the
 * player. Start must run before StartDialog, because it creates the queues.
 */
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
public class DialogManager : MonoBehaviour
{
    public Text NameText;
    public Text DialogText;
    public GameObject Panel;
    public bool EndConversation;


    private Queue<string> Names;
    private Queue<string> Sentences;
    public int SentCount;

    [Header("Sounds")]
    public AudioSource TextWrite;

    void Start()
    {
        Names = new Queue<string>();
        Sentences = new Queue<string>();
        EndConversation = false;
        SentCount = 0;
    }
    public void StartDialog(Dialog dialog)
    {
        EndConversation = false;
        Sentences.Clear();
        Names.Clear();
        Panel.SetActive(true);

        foreach (string sentence in dialog.sentences) // добавляем в очередь для проигрывания (не мгновенно)
        {

            Sentences.Enqueue(sentence);
        }
        foreach (string name in dialog.name)
        {
            
            Names.Enqueue(name);
        }
        DisplayNextSentence();
    }
    public void ShowFirstSetence()
    {
        Debug.Log("StartConversation");
        EndConversation = false;
        string sentence = Sentences.Dequeue();
        string name = Names.Dequeue();
        StopAllCoroutines();
        StartCoroutine(TypeSentences(sentence));

    }
    public void DisplayNextSentence()
    {
        Debug.Log(Sentences.Count);
        // Holds the number of lines still queued before this call dequeues; it is 0 on the call
        // that ends the dialog.
        SentCount = Sentences.Count;
        if (Sentences.Count == 0)
        {

            Sentences.Clear();
            Names.Clear();

            EndDialog();
            DialogText.text = "";
            NameText.text = "";
            StopAllCoroutines();
            return;
        }

        string sentence = Sentences.Dequeue();
        // Names are dequeued in step with sentences, so a Dialog needs at least as many names as
        // sentences; Queue.Dequeue throws InvalidOperationException when the queue is empty.
        string name = Names.Dequeue();
        // Stopping coroutines first keeps a half-typed previous line from continuing to write into
        // DialogText.
        StopAllCoroutines();
        StartCoroutine(TypeSentences(sentence)); // корутина все замедляет

        TextWrite.Play();

        NameText.text = name;
    }

    IEnumerator TypeSentences(string sentence)
    {
        DialogText.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            DialogText.text += letter;
            // One character per frame, so a 60-character line takes 60 frames, about one second at
            // 60 fps.
            yield return null; // новое слово это кадр
        }
        TextWrite.Stop();
    }
    void EndDialog()
    {
        EndConversation = true;
        Debug.Log("EndOfConversation");
        Panel.SetActive(false);
        TextWrite.Stop();

    }
}
