/*
 * Static ad unit IDs that AdController passes when it creates the banner and page ads.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{

    public static string PAGE_ID = "YOUR_PAGE_AD_UNIT_ID";
    public static string BANNER_ID = "YOUR_BANNER_AD_UNIT_ID";

}
