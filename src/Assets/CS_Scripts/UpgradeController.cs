using UnityEngine;

public class UpgradeController : MonoBehaviour
{
    public static int COAL_UPGRADE_STEP, POINT_UPGRADE_STEP, DROP_UPGRADE_STEP, CHANCE_UPGRADE_STEP;

    void Awake()
    {
        COAL_UPGRADE_STEP = PlayerPrefs.GetInt("COAL_UPGRADE_STEP");
        POINT_UPGRADE_STEP = PlayerPrefs.GetInt("POINT_UPGRADE_STEP");
        DROP_UPGRADE_STEP = PlayerPrefs.GetInt("DROP_UPGRADE_STEP");
        CHANCE_UPGRADE_STEP = PlayerPrefs.GetInt("CHANCE_UPGRADE_STEP");
    }
}
