/*
 * Moves two flaps between their starting positions and an open pose 0.46 units further apart
 * horizontally. UserOpenFlaps picks the pose, and Update writes it every frame.
 */
using UnityEngine;

public class OpenFlaps : MonoBehaviour
{
    public GameObject LeftFlap, RightFlap;

    float Lx, Ly, Rx, Ry;

    bool openingFlaps;
    // Use this for initialization
    void Start()
    {
        // Cached once, so any other movement of the flaps is overwritten on the next Update.
        Lx = LeftFlap.transform.position.x;
        Ly = LeftFlap.transform.position.y;
        Rx = RightFlap.transform.position.x;
        Ry = RightFlap.transform.position.y;
    }


    public void UserOpenFlaps(bool Open)
    {
        if (Open)
            openingFlaps = true;
        else
            openingFlaps = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (openingFlaps)
        {
            // For example, a left flap at x -1 moves to -1.46, and a right flap at 1 moves to
            // 1.46.
            LeftFlap.transform.position = new Vector2(Lx - 0.46f, Ly);
            RightFlap.transform.position = new Vector2(Rx + 0.46f, Ry);
        }
        else
        {
            LeftFlap.transform.position = new Vector2(Lx, Ly);
            RightFlap.transform.position = new Vector2(Rx, Ry);
        }
    }
}
