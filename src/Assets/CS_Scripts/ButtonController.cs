/*
 * Makes a sprite act as a button: on mouse down it sends the Function message with Parameter to
 * ReferencedObject. Unless noAlpha is set, a click also plays the shared button sound and dims the
 * sprite briefly.
 */
using System.Collections;
using UnityEngine;

public class ButtonController : MonoBehaviour
{
    public GameObject ReferencedObject;
    public string Function, Parameter;
    public bool noAlpha, noDelay;

    private AudioSource btnSound;
    private SpriteRenderer spriteR;
    /// <summary>
    /// In delay mode this blocks repeated sends until SimulateClick clears it 1.2 s later or the
    /// object is re-enabled. With noAlpha set, SimulateClick never runs, so only OnEnable clears
    /// it.
    /// </summary>
    private bool Clicked;

    void Awake()
    {
        spriteR = gameObject.GetComponent<SpriteRenderer>();
        // The scene must contain an object tagged "ButtonSound" with an AudioSource. It is looked
        // up once here.
        btnSound = GameObject.FindGameObjectWithTag("ButtonSound").GetComponent<AudioSource>();
    }

    void OnEnable()
    {
        if (!noAlpha)
            spriteR.color = new Color(spriteR.color.r, spriteR.color.g, spriteR.color.b, 1);
        // Re-enabling a hidden menu makes its buttons clickable again.
        Clicked = false;
    }

    void OnMouseDown()
    {
        if (noDelay)
        {
            if (!noAlpha)
                StartCoroutine(SimulateClick());

            ReferencedObject.SendMessage(Function, Parameter);
        }
        else
        {
            if (!Clicked)
            {
                if (!noAlpha)
                    StartCoroutine(SimulateClick());

                ReferencedObject.SendMessage(Function, Parameter);
                Clicked = true;
            }
        }
    }

    IEnumerator SimulateClick()
    {
        btnSound.Play();
        spriteR.color = new Color(spriteR.color.r, spriteR.color.g, spriteR.color.b, 0.5f);
        // Half alpha for 0.2 s, then full alpha; the further 1 s wait is the lockout before
        // another delayed click is accepted.
        yield return new WaitForSeconds(0.2f);

        spriteR.color = new Color(spriteR.color.r, spriteR.color.g, spriteR.color.b, 1);
        yield return new WaitForSeconds(1f);
        Clicked = false;
    }
}
