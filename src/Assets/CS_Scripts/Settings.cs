/*
 * At scene start, restores normal time and asks for 60 frames per second.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{

    void Awake()
    {
        Time.timeScale = 1;
        Application.targetFrameRate = 60;
    }
}
