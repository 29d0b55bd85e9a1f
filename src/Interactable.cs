/*
 * Shows a cycling sequence of text sprites when the player presses E within range, and hides them
 * and restarts from the first when the player walks away.
 */
using System.Collections.Generic;
using UnityEngine;

public class Interactable : MonoBehaviour
{
    public float radiusInteraction = 1f;
    public float radiusPlayer;
    public GameObject player;
    public GameObject textGameObject;
    public SpriteRenderer textSprite;

    public GameObject textGameObject2;
    public List<Sprite> napisy;

    private int currentText;

    public AudioSource audio;

    void OnDrawGizmosSelected()
    {
        //Display the interaction radius when selected
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, radiusInteraction);
    }
    void Update()
    {
        // Without an assigned player the distance keeps its last value, starting at 0, which
        // counts as in range.
        if (player != null)
        {
            radiusPlayer = Vector3.Distance(transform.position, player.transform.position);
        }
        if (radiusPlayer <= radiusInteraction)
        {
            if (Input.GetKeyDown(KeyCode.E))
            {
                audio.Play();
                // Wraps to the first sprite after the last, so with three sprites presses show 0,
                // 1, 2, 0; the list must not be empty.
                if(currentText>napisy.Count-1){currentText=0;}
                textGameObject.SetActive(true);
                textGameObject2.SetActive(true);
                textSprite.sprite = napisy[currentText];
                currentText++;

            }
        }
        else
        {
             textGameObject.SetActive(false);
             textGameObject2.SetActive(false);
            currentText=0;
        }

    }
}
