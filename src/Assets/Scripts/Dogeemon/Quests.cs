using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Quests : MonoBehaviour
{
    private string quest1;
    private string quest2;
    private string quest3;
    private int quest1Number = 1;
    private int quest2Number = 1;
    private int quest3Number = 1;
    private string[] quest1Options = { "Wolf", "Archer" };
    private string[] quest1Chosen;

    // Determines number of quest 1 requirements
    private int quest1Requirements;
    private int quest2Requirements;
    private int quest3Requirements;

    // Other scripts use the following
    public Text quest1Text;
    public Text quest2Text;
    public Text quest3Text;
    public Text quest1ReqText;
    public Text quest2ReqText;
    public Text quest3ReqText;
    public Text quest1ReqTextInv;
    public Text quest2ReqTextInv;
    public Text quest3ReqTextInv;
    public Text quest1Title;
    public Text quest2Title;
    public Text quest3Title;
    public Button button1;
    public Button button2;
    public Button button3;
    public GameObject popup1;
    public GameObject popup2;
    public GameObject popup3;
    private Text[] popup3Texts;

    // Quest rewards
    private int quest1Reward = 500;
    private float quest2Reward;

    public GameObject quest3Reward1;
    private ItemStats quest3RewardStats;

    // Sets intital quest requirements and guide text
    public void Start()
    {
        quest1Requirements = 3;
        quest2Requirements = 10;
        quest3Requirements = 1;

        // Initial enemy for first quest
        PlayerStats.currentQuestEnemy = quest1Options[Random.Range(0, quest1Options.Length)];

        // Resetting player quests progress
        PlayerStats.perfectKills = 0;
        PlayerStats.currentBossQuest = "The Nemean Lion";

        // Setting initial text
        quest1 = "Kill " + quest1Requirements + " '" + PlayerStats.currentQuestEnemy + "'.";
        quest2 = "Kill " + quest2Requirements + " enemies without taking damage";
        quest3 = "Slay " + PlayerStats.currentBossQuest;

        // Displays text on screen
        popup3Texts = popup3.GetComponentsInChildren<Text>();

        UpdateText();
    }

    public void UpdateText()
    {
        // Manages overflow of quest requirement being updated
        if (PlayerStats.quest1 > quest1Requirements)
        {
            PlayerStats.quest1 = quest1Requirements;
        }

        // Updates quest 2 when made perfect kill and has not reached requirements
        if (PlayerStats.perfectKills > PlayerStats.quest2 && PlayerStats.quest2 != quest2Requirements)
        {
            PlayerStats.quest2 = PlayerStats.perfectKills;
        }

        // Manages overflow of quest requirement being updated
        if (PlayerStats.quest3 > quest3Requirements)
        {
            PlayerStats.quest3 = quest3Requirements;
        }

        // Text of quest requirements
        quest1Text.text = quest1;
        quest2Text.text = quest2;
        quest3Text.text = quest3;

        // Text of player quests progress
        quest1ReqText.text = "" + PlayerStats.quest1 + "/" + quest1Requirements;
        quest2ReqText.text = "" + PlayerStats.quest2 + "/" + quest2Requirements;
        quest3ReqText.text = "" + PlayerStats.quest3 + "/" + quest3Requirements;

        quest1ReqTextInv.text = "" + PlayerStats.quest1 + "/" + quest1Requirements;
        quest2ReqTextInv.text = "" + PlayerStats.quest2 + "/" + quest2Requirements;
        quest3ReqTextInv.text = "" + PlayerStats.quest3 + "/" + quest3Requirements;

        // Quest titles
        quest1Title.text = "Slayer " + quest1Number;
        quest2Title.text = "Perfect " + quest2Number;
        quest3Title.text = "Boss Slayer " + quest3Number;

        // Checks for each quest if its complete and makes completion buttons green if true, red if false and interactable off / on
        // If clicked, completes quest
        if (CheckQuest(1))
        {
            button1.GetComponentInChildren<Text>().color = Color.green;
            button1.enabled = true;
        }
        else
        {
            button1.GetComponentInChildren<Text>().color = Color.red;
            button1.enabled = false;
        }

        if (CheckQuest(2))
        {
            button2.GetComponentInChildren<Text>().color = Color.green;
            button2.enabled = true;
        }
        else
        {
            button2.GetComponentInChildren<Text>().color = Color.red;
            button2.enabled = false;
        }

        if (CheckQuest(3))
        {
            button3.GetComponentInChildren<Text>().color = Color.green;
            button3.enabled = true;
        }
        else
        {
            button3.GetComponentInChildren<Text>().color = Color.red;
            button3.enabled = false;
        }
    }

    // Checks if reuqirements for quest are met
    public bool CheckQuest(int questNumber)
    {
        switch (questNumber)
        {
            // For each case, return true if player req are greater or equal to quest req
            case 1:
                if (PlayerStats.quest1 >= quest1Requirements)
                {
                    return true;
                }
                return false;

            case 2:
                if (PlayerStats.quest2 >= quest2Requirements)
                {
                    return true;
                }
                return false;

            case 3:
                if (PlayerStats.quest3 >= quest3Requirements)
                {
                    return true;
                }
                return false;

            default:
                Debug.LogError("Invalid quest number " + questNumber);
                return false;
        }
    }

    // Completes quest and updates quest and increments quest req difficulty
    public void CompleteQuest(int questNumber)
    {
        switch (questNumber)
        {
            case 1:
                // Update quest requirements and difficulty
                quest1Requirements += (2 * quest1Number);
                quest1 = "Kill " + quest1Requirements + " " + "'" + PlayerStats.currentQuestEnemy + "'.";

                // Reset current progress
                PlayerStats.quest1 = 0;

                // Give player gold
                PlayerStats.playerGold.updateGold(quest1Reward);

                // Displays gold gained popup
                popup1.GetComponentInChildren<Text>().text = "+" + quest1Reward;
                popup1.GetComponent<Canvas>().enabled = true;
                StartCoroutine(RemovePopup(1, 2));

                // Updates quest 1 reward
                quest1Reward *= 2;

                // Updates quest title to quest 2 and increments quest number
                quest1Number++;

                break;

            case 2:
                // Updatest quest requirements and difficulty
                quest2Requirements += 10;
                quest2 = "Kill " + quest2Requirements + " " + "enemies without taking damage";

                // Update quest requirements
                PlayerStats.perfectKills = 0;

                // Reset current progress
                PlayerStats.quest2 = 0;

                // Gives player increased hp and healing and fills up player health
                quest2Reward = PlayerStats.initialHealth + 5;

                // Displays popup text - (quest2Reward - PlayerStats.initialHealth) is HP bonus given
                popup2.GetComponentInChildren<Text>().text = "+" + (quest2Reward - PlayerStats.initialHealth) + " HP";
                popup2.GetComponent<Canvas>().enabled = true;
                StartCoroutine(RemovePopup(2, 2));

                PlayerStats.initialHealth = quest2Reward;

                PlayerStats.health = quest2Reward;
                PlayerStats.playerHealth.UpdateHealth(0);

                quest2Number++;

                break;

            case 3:
                // Displays reward from quest 3
                quest3RewardStats = quest3Reward1.GetComponent<Interactable>().itemStats;
                PlayerStats.inventory.AddToInventory(quest3RewardStats);

                popup3Texts[0].text = quest3RewardStats.name;
                popup3Texts[1].text = "Damage: " + quest3RewardStats.minDamage + " - " + quest3RewardStats.maxDamage;
                popup3Texts[2].text = "Speed: " + quest3RewardStats.speed;
                popup3Texts[3].text = "Range: " + quest3RewardStats.lifetime;

                popup3.GetComponent<Canvas>().enabled = true;
                StartCoroutine(RemovePopup(3, 5));

                // Increments quest and requirements
                quest3 = "Slay the Lernaean Hydra";

                // Reset current progress
                PlayerStats.quest3 = 0;

                quest3Number++;

                break;
        }

        UpdateText();
    }

    // Invokes popup text
    IEnumerator RemovePopup(int questNumber, int delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        switch (questNumber)
        {
            case 1:
                popup1.GetComponent<Canvas>().enabled = false;
                break;

            case 2:
                popup2.GetComponent<Canvas>().enabled = false;
                break;

            case 3:
                popup3.GetComponent<Canvas>().enabled = false;
                break;

            default:
                break;
        }
    }
}
