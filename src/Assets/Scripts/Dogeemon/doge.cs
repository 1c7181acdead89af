using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While D, O, G and E are all held, sets dogeSprite on this object and its children.
/// </summary>
public class doge : MonoBehaviour
{
    public SpriteRenderer[] everyObjectInTheGameSprite;
    public Image[] everyObjectInTheGameImage;
    public Sprite dogeSprite;

    /// <summary>
    /// These are collected once. Children added later, or inactive at this point, are not included.
    /// </summary>
    private void Start()
    {
        //scanns for every sprite in child and gives it to the everyObjectInTheGameSprite
        everyObjectInTheGameSprite = GetComponentsInChildren<SpriteRenderer>();

        //scanns for every image in child and gives it to the everyObjectInTheGameImage
        everyObjectInTheGameImage = GetComponentsInChildren<Image>();
    }

    /// <summary>
    /// This runs on every frame that all four keys stay down, so the swap repeats.
    /// </summary>
    private void Update()
    {
        //check's if the player is holding "D", "O", "G" and "E" and runs the DOGE method
        if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.O) && Input.GetKey(KeyCode.G) && Input.GetKey(KeyCode.E))
        {
            DOGE();
        }
    }

    private void DOGE()
    {
        //check's how many images there is in the object to be Dogeified
        int curImageCounter = 0;
        //check's how many sprites there is in the object to be Dogeified
        int curSpriteCounter = 0;

        //loops through the images stored in everyObjectInTheGameImage
        //Makes all Images a doge image
        foreach (Image img in everyObjectInTheGameImage)
        {
            // The counter stays in step with the foreach, so it indexes the same element as img.
            everyObjectInTheGameImage[curImageCounter].sprite = dogeSprite;
            curImageCounter++;
        }

        //loops through the images stored in everyObjectInTheGameSprite
        //Makes all Images a doge image
        foreach (SpriteRenderer spr in everyObjectInTheGameSprite)
        {
            everyObjectInTheGameSprite[curSpriteCounter].sprite = dogeSprite;

            //each image gets resized to 30x30
            everyObjectInTheGameSprite[curSpriteCounter].transform.localScale = new Vector3(30, 30, 0);

            //checks if the object has a script called "Shooting"
            //if it has it gives the player shot and enemy shot doge sprite and size them to 15x15
            Shooting shoot;
            if (everyObjectInTheGameSprite[curSpriteCounter].TryGetComponent(out shoot))
            {
                shoot.mainProjectile.GetComponent<SpriteRenderer>().sprite = dogeSprite;
                shoot.mainProjectile.transform.localScale = new Vector3(15, 15, 0);
            }
            curSpriteCounter++;
        }
    }
}
