using UnityEngine;

public class UpgradeController : MonoBehaviour
{
    public static int COAL_UPGRADE_STEP, POINT_UPGRADE_STEP, DROP_UPGRADE_STEP, CHANCE_UPGRADE_STEP;
    public int price = 100;

    void Awake()
    {
        COAL_UPGRADE_STEP = PlayerPrefs.GetInt("COAL_UPGRADE_STEP");
        POINT_UPGRADE_STEP = PlayerPrefs.GetInt("POINT_UPGRADE_STEP");
        DROP_UPGRADE_STEP = PlayerPrefs.GetInt("DROP_UPGRADE_STEP");
        CHANCE_UPGRADE_STEP = PlayerPrefs.GetInt("CHANCE_UPGRADE_STEP");
    }

    public void BuyUpgrade(string upgrade)
    {
        int step = PlayerPrefs.GetInt(upgrade + "_UPGRADE_STEP") + 1;
        int gold = PlayerPrefs.GetInt("GOLD");
        int topStep = 2;
        if (upgrade == "COAL")
            topStep = 5;
        else
        if (upgrade == "POINT")
            topStep = 4;
        else
        if (upgrade == "DROP")
            topStep = 3;

        if (step > topStep || gold < price * step)
            return;

        PlayerPrefs.SetInt("GOLD", gold - price * step);
        PlayerPrefs.SetInt(upgrade + "_UPGRADE_STEP", step);
        PlayerPrefs.Save();
        Awake();
    }
}
