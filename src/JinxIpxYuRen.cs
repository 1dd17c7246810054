/*
 * Repositions and rescales a set of Inspector-assigned UI objects once at Start, choosing a layout
 * by the resolution type that GameGate.sharedInstance reports. Each layout method writes fixed
 * local coordinates on one axis and keeps the object's other axes. The prefab's own layout
 * therefore stays as the default, and a resolution type with no branch here leaves it untouched.
 * The iPX, Samsun and Google layouts move objects vertically and set scales, while the iPad layout
 * shifts objects horizontally.
 */
using UnityEngine;

public class JinxIpxYuRen : MonoBehaviour
{
    /// <summary>
    /// Trans and CHEST are the only objects that every layout touches. Tittle, YUREN_BI, Close and
    /// YeQian are moved only for iPad, and the remaining fields only for the iPX, Samsun and Google
    /// layouts.
    /// </summary>
    [SerializeField] GameObject Trans;
    [SerializeField] GameObject Tittle;
    [SerializeField] GameObject YUREN_BI;
    [SerializeField] GameObject Close;
    [SerializeField] GameObject YeQian;
    [SerializeField] GameObject BG_UP;
    [SerializeField] GameObject BG_DOWN;
    [SerializeField] GameObject JOKER;
    [SerializeField] GameObject CHEST;
    [SerializeField] GameObject SACLE;
    [SerializeField] GameObject TIPS;
    [SerializeField] GameObject EVENTTIPS;
    // Use this for initialization
    void Start()
    {
        // The branches exclude each other, so at most one layout method runs, and iPad and iPadPro
        // share the same layout.
        if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPX)
        {
            IPxWeaponUIRefresh();
        }
        else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad
                 || GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro)
        {
            IPdWeaponUIRefresh();
        }
        else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Samsun)
        {
            SamsunWeaponUIRefresh();
        }else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Google)
        {
            GoogleWeaponUIRefresh();
        }
    }


    void IPxWeaponUIRefresh()
    {
        // Only y is replaced, because x and z are read back from the current position, so the
        // prefab's horizontal placement and depth are kept.
        Trans.transform.localPosition = new Vector3(Trans.transform.localPosition.x, -60, Trans.transform.localPosition.z);
        BG_UP.transform.localPosition = new Vector3(BG_UP.transform.localPosition.x, 540, BG_UP.transform.localPosition.z);
        BG_DOWN.transform.localPosition = new Vector3(BG_DOWN.transform.localPosition.x, -570, BG_DOWN.transform.localPosition.z);
        CHEST.transform.localPosition = new Vector3(CHEST.transform.localPosition.x, 10, CHEST.transform.localPosition.z);
        JOKER.transform.localPosition = new Vector3(JOKER.transform.localPosition.x, -30, JOKER.transform.localPosition.z);
        SACLE.transform.localPosition = new Vector3(SACLE.transform.localPosition.x, 80, SACLE.transform.localPosition.z);
        TIPS.transform.localPosition = new Vector3(TIPS.transform.localPosition.x, 30,TIPS.transform.localPosition.z);
        EVENTTIPS.transform.localPosition = new Vector3(EVENTTIPS.transform.localPosition.x, 75, EVENTTIPS.transform.localPosition.z);
        // Scales are set outright rather than multiplied onto the current scale, so CHEST ends at
        // 1.05 on every axis whatever its prefab scale, and running the method twice gives the
        // same result.
        CHEST.transform.localScale = Vector3.one * 1.05f;
        JOKER.transform.localScale = Vector3.one * 1.10f;
        SACLE.transform.localScale = Vector3.one;
    }

    void IPdWeaponUIRefresh()
    {
        // The iPad layout changes x instead of y, for a different set of objects, and leaves
        // BG_UP, BG_DOWN, JOKER, SACLE, TIPS and EVENTTIPS where the prefab put them.
        Trans.transform.localPosition = new Vector3(106, Trans.transform.localPosition.y, Trans.transform.localPosition.z);
        Tittle.transform.localPosition = new Vector3(-384, Tittle.transform.localPosition.y, Tittle.transform.localPosition.z);
        YUREN_BI.transform.localPosition = new Vector3(400, YUREN_BI.transform.localPosition.y, YUREN_BI.transform.localPosition.z);
        Close.transform.localPosition = new Vector3(-390, Close.transform.localPosition.y, Close.transform.localPosition.z);
        YeQian.transform.localPosition = new Vector3(107, YeQian.transform.localPosition.y, YeQian.transform.localPosition.z);


        // CHEST goes back to unit scale here, where the other layouts enlarge it to 1.05.
        CHEST.transform.localScale = Vector3.one;
    }

    void SamsunWeaponUIRefresh()
    {
        // Same as the iPX layout except that Trans sits at y = -75 instead of -60.
        Trans.transform.localPosition = new Vector3(Trans.transform.localPosition.x, -75, Trans.transform.localPosition.z);
        BG_UP.transform.localPosition = new Vector3(BG_UP.transform.localPosition.x, 540, BG_UP.transform.localPosition.z);
        BG_DOWN.transform.localPosition = new Vector3(BG_DOWN.transform.localPosition.x, -570, BG_DOWN.transform.localPosition.z);
        CHEST.transform.localPosition = new Vector3(CHEST.transform.localPosition.x, 10, CHEST.transform.localPosition.z);
        JOKER.transform.localPosition = new Vector3(JOKER.transform.localPosition.x, -30, JOKER.transform.localPosition.z);
        SACLE.transform.localPosition = new Vector3(SACLE.transform.localPosition.x, 80, SACLE.transform.localPosition.z);
        TIPS.transform.localPosition = new Vector3(TIPS.transform.localPosition.x, 30,TIPS.transform.localPosition.z);
        EVENTTIPS.transform.localPosition = new Vector3(EVENTTIPS.transform.localPosition.x, 75, EVENTTIPS.transform.localPosition.z);
        CHEST.transform.localScale = Vector3.one * 1.05f;
        JOKER.transform.localScale = Vector3.one * 1.10f;
        SACLE.transform.localScale = Vector3.one;
    }

    void GoogleWeaponUIRefresh()
    {
        // Differs from the iPX layout in two values: Trans at y = -94 and BG_DOWN at y = -542
        // instead of -570.
        Trans.transform.localPosition = new Vector3(Trans.transform.localPosition.x, -94, Trans.transform.localPosition.z);
        BG_UP.transform.localPosition = new Vector3(BG_UP.transform.localPosition.x, 540, BG_UP.transform.localPosition.z);
        BG_DOWN.transform.localPosition = new Vector3(BG_DOWN.transform.localPosition.x, -542, BG_DOWN.transform.localPosition.z);
        CHEST.transform.localPosition = new Vector3(CHEST.transform.localPosition.x, 10, CHEST.transform.localPosition.z);
        JOKER.transform.localPosition = new Vector3(JOKER.transform.localPosition.x, -30, JOKER.transform.localPosition.z);
        SACLE.transform.localPosition = new Vector3(SACLE.transform.localPosition.x, 80, SACLE.transform.localPosition.z);
        TIPS.transform.localPosition = new Vector3(TIPS.transform.localPosition.x, 30,TIPS.transform.localPosition.z);
        EVENTTIPS.transform.localPosition = new Vector3(EVENTTIPS.transform.localPosition.x, 75, EVENTTIPS.transform.localPosition.z);
        CHEST.transform.localScale = Vector3.one * 1.05f;
        JOKER.transform.localScale = Vector3.one * 1.10f;
        SACLE.transform.localScale = Vector3.one;
    }
}
