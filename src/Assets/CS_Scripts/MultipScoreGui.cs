/*
 * Sets a cart label once at Start to its base points times GameControl.MULTIPLIER. Carts 1–4 have
 * bases 1, 3, 5 and 20, so cart 3 with multiplier 2 shows 10. Other cartNumb values leave the text
 * unchanged.
 */
using UnityEngine;

public class MultipScoreGui : MonoBehaviour
{
    public int cartNumb;
    private TextMesh tM;

    void Start()
    {
        tM = gameObject.GetComponent<TextMesh>();
        run();
    }

    void run()
    {
        if (cartNumb == 1)
            tM.text = (1 * GameControl.MULTIPLIER).ToString();

        if (cartNumb == 2)
            tM.text = (3 * GameControl.MULTIPLIER).ToString();

        if (cartNumb == 3)
            tM.text = (5 * GameControl.MULTIPLIER).ToString();

        if (cartNumb == 4)
            tM.text = (20 * GameControl.MULTIPLIER).ToString();
    }
}
