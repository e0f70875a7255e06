/*
 * Runs a flip-through deck of cards, with textures taken from two parallel arrays. This object's
 * mesh shows the current card, backCard shows the one turned before it and nextCard shows the one
 * beneath. Update reads the buttons and starts TurnCard or TurnBack, and each swaps textures
 * around a one-second animation. The cardDone flag blocks new input until that coroutine ends.
 * ResetPack returns to card 0 after the last card is turned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangeCard : MonoBehaviour
{
    [SerializeField]
    GameObject frontCard;
    [SerializeField]
    GameObject backCard;
    [SerializeField]
    GameObject nextCard;
    /// <summary>
    /// Both arrays are indexed by card number, so texturesBack must be at least as long as
    /// texturesFront; material slot 1 takes the front texture and slot 2 the back.
    /// </summary>
    [SerializeField]
    Texture2D[] texturesFront;
    [SerializeField]
    Texture2D[] texturesBack;
    /// <summary>
    /// Index of the card on this object's mesh: backCard shows cardNumber - 1 and nextCard
    /// cardNumber + 1.
    /// </summary>
    int cardNumber;
    int maxCards;
    bool cardDone = true;
    /// <summary>
    /// Set once the last card is turned; the next forward press then resets the pack instead of
    /// turning.
    /// </summary>
    bool packDone;
    int outFitNumber;
    Animator cardAnimator;
    AudioSource theSound;

   



    // Start is called before the first frame update
    void Start()
    {
        cardAnimator = GetComponent<Animator>();
        theSound = GetComponent<AudioSource>();
        backCard.SetActive(false);
        // The pack size comes from the front array; ResetPack reads texturesFront[1], so at least
        // two cards are needed.
        maxCards = texturesFront.Length;
       
        ResetPack();
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log("Status " + cardDone + "   Total Cards " + maxCards+"   Card Number "+ cardNumber);
        // Fire1 alone turns forward, and Fire1 with Fire2 held turns back; the Fire2 tests keep
        // the two branches exclusive.
        if (Input.GetButtonDown("Fire1") && !Input.GetButton("Fire2") && cardDone == true)
        {
            if (packDone)
            {
                ResetPack();
            }
            else
            {
                StartCoroutine(TurnCard());
            }
        }

        // cardNumber > 0 is required because TurnBack reads texturesFront[cardNumber - 1].
        if (Input.GetButton("Fire2") && Input.GetButtonDown("Fire1") && cardDone == true&& cardNumber>0)
        {
            StartCoroutine(TurnBack());
        }
    }

    IEnumerator TurnCard()
    {
        cardAnimator.SetBool("CardTurning", true);
        transform.GetComponent<MeshRenderer>().enabled = true;
        // StartCoroutine runs this up to the first yield at once, so input is already blocked in
        // the same frame.
        cardDone = false;
        theSound.pitch = 0.5f;
        if (!theSound.isPlaying) 
        {
            theSound.Play();
        }
        // True only for the last card: with 3 cards and cardNumber 2, 2 > 1, so nothing lies
        // beneath.
        if(cardNumber > maxCards - 2)
        {
            packDone = true;
            nextCard.SetActive(false);
        }
        else
        {
            nextCard.SetActive(true);
            nextCard.transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[cardNumber + 1];
        }
        yield return new WaitForSeconds(1);
        cardAnimator.SetBool("CardTurning", false);
        backCard.SetActive(true);
        transform.GetComponent<MeshRenderer>().enabled = false;
        cardDone = true;
        cardNumber++;

        // Reached only after the last card is turned (cardNumber == maxCards), when no current
        // card is left to show.
        if (cardNumber > maxCards - 1)
        {
            // sharedMaterials edits the material itself, so every renderer using that material
            // changes too.
            backCard.transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[cardNumber - 1];
        }
        else
        {
            transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[cardNumber];
            transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[cardNumber];
            backCard.transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[cardNumber - 1];
            backCard.transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[cardNumber - 1];
        }       
    }

    IEnumerator TurnBack()
    {
        transform.GetComponent<MeshRenderer>().enabled = true;
        cardAnimator.SetBool("BackTurning", true);
        cardDone = false;
        packDone = false;
        theSound.pitch = 0.3f;
        if (!theSound.isPlaying)
        {
            theSound.Play();
        }

        // At cardNumber 1 no card lies before card 0, so backCard is hidden; at cardNumber 2 this
        // mesh gets card 1 and backCard card 0.
        if (cardNumber < 2)
        {
            backCard.SetActive(false);
            transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[cardNumber - 1];
            transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[cardNumber - 1];
        }
        else
        {
            transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[cardNumber - 1];
            transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[cardNumber - 1];
            backCard.transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[cardNumber - 2]; ;
            backCard.transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[cardNumber - 2];
        }

        yield return new WaitForSeconds(1);
        cardAnimator.SetBool("BackTurning", false);
        nextCard.SetActive(true);
        cardDone = true;
        cardNumber--;

        // After the decrement, nextCard shows the front of the card that is now current.
        nextCard.transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[cardNumber];

    }

    void ResetPack()
    {
        cardNumber = 0;
        cardDone = true;
        packDone = false;
        backCard.SetActive(false);
        nextCard.SetActive(true);

        transform.GetComponent<MeshRenderer>().enabled = true;
        transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[0];
        transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[0];

        backCard.transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[0];
        backCard.transform.GetComponent<MeshRenderer>().sharedMaterials[2].mainTexture = texturesBack[0];

        // nextCard starts on card 1, one ahead of the current card.
        nextCard.transform.GetComponent<MeshRenderer>().sharedMaterials[1].mainTexture = texturesFront[1];
    }
}
