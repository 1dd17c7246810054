/*
 * Moves UI pieces into place once, when the object starts, based on the device resolution category
 * reported by GameGate.sharedInstance. The iPX, Samsun and Google categories set only the vertical
 * local position of their objects. iPad and iPadPro set only the horizontal one. Every other axis
 * keeps its current value. Any other category leaves the layout exactly as authored.
 */
using UnityEngine;

public class JinxIpxHUSHI : MonoBehaviour
{
    
    /// <summary>
    /// Trans is moved in all four layouts. Tittle, YUREN_BI, Close and YeQian are only moved by the
    /// iPad layout, and MODEL only by the iPX one.
    /// </summary>
    [SerializeField] private GameObject Trans;

    [SerializeField] private GameObject Tittle;

    [SerializeField] private GameObject YUREN_BI;

    [SerializeField] private GameObject Close;

    [SerializeField] private GameObject YeQian;

    [SerializeField] private GameObject BG_UP;

    [SerializeField] private GameObject BG_DOWN;

    [SerializeField] private GameObject MODEL;

    [SerializeField] private GameObject CHEST;

    [SerializeField] private GameObject DUIHUAN;
    
    // Start is called before the first frame update
    void Start()
    {
        // Runs once, so the offsets are absolute values written over the editor layout rather than
        // added to it. Each field the chosen branch touches must be assigned in the inspector, or
        // the branch throws partway through.
        if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPX)
        {
            IPxWeaponUIRefresh();
        }
        else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.iPad || GameGate.sharedInstance.GetResolutionType == ResolutionType.iPadPro)
        {
            IPdWeaponUIRefresh();
        }
        else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Samsun)
        {
            SamsunWeaponUIRefresh();
        }
        else if(GameGate.sharedInstance.GetResolutionType == ResolutionType.Google)
        {
            GoogleWeaponUIRefresh();
        }
    }

    /// <summary>
    /// Rewrites y only. For example, Trans at (12, 0, 0) ends at (12, -60, 0).
    /// </summary>
    private void IPxWeaponUIRefresh()
    {
        Trans.transform.localPosition = new Vector3(Trans.transform.localPosition.x, -60, Trans.transform.localPosition.z);
        BG_UP.transform.localPosition = new Vector3(BG_UP.transform.localPosition.x, 540, BG_UP.transform.localPosition.z);
        BG_DOWN.transform.localPosition = new Vector3(BG_DOWN.transform.localPosition.x, -570, BG_DOWN.transform.localPosition.z);
        MODEL.transform.localPosition = new Vector3(MODEL.transform.localPosition.x, 28, MODEL.transform.localPosition.z);
        CHEST.transform.localPosition = new Vector3(CHEST.transform.localPosition.x, 10, CHEST.transform.localPosition.z);
        DUIHUAN.transform.localPosition = new Vector3(DUIHUAN.transform.localPosition.x, 80, DUIHUAN.transform.localPosition.z);
    }

    /// <summary>
    /// Rewrites x only, so the vertical layout stays as authored.
    /// </summary>
    private void IPdWeaponUIRefresh()
    {
        Trans.transform.localPosition = new Vector3(106, Trans.transform.localPosition.y, Trans.transform.localPosition.z);
        Tittle.transform.localPosition = new Vector3(-384, Tittle.transform.localPosition.y, Tittle.transform.localPosition.z);
        YUREN_BI.transform.localPosition = new Vector3(302, YUREN_BI.transform.localPosition.y, YUREN_BI.transform.localPosition.z);
        Close.transform.localPosition = new Vector3(-390, Close.transform.localPosition.y, Close.transform.localPosition.z);
        YeQian.transform.localPosition = new Vector3(202, YeQian.transform.localPosition.y, YeQian.transform.localPosition.z);
    }
    
     /// <summary>
     /// Matches the iPX layout except that Trans drops further (-75 instead of -60) and MODEL is
     /// not moved.
     /// </summary>
     private void SamsunWeaponUIRefresh()
    {
        Trans.transform.localPosition = new Vector3(Trans.transform.localPosition.x, -75, Trans.transform.localPosition.z);
        BG_UP.transform.localPosition = new Vector3(BG_UP.transform.localPosition.x, 540, BG_UP.transform.localPosition.z);
        BG_DOWN.transform.localPosition = new Vector3(BG_DOWN.transform.localPosition.x, -570, BG_DOWN.transform.localPosition.z);
        CHEST.transform.localPosition = new Vector3(CHEST.transform.localPosition.x, 10, CHEST.transform.localPosition.z);
        DUIHUAN.transform.localPosition = new Vector3(DUIHUAN.transform.localPosition.x, 80, DUIHUAN.transform.localPosition.z);
    }
    
     /// <summary>
     /// Trans sits lower again (-94), and BG_DOWN stops higher at -542 instead of -570. MODEL is
     /// left unmoved here too.
     /// </summary>
     private void GoogleWeaponUIRefresh()
    {
        Trans.transform.localPosition = new Vector3(Trans.transform.localPosition.x, -94, Trans.transform.localPosition.z);
        BG_UP.transform.localPosition = new Vector3(BG_UP.transform.localPosition.x, 540, BG_UP.transform.localPosition.z);
        BG_DOWN.transform.localPosition = new Vector3(BG_DOWN.transform.localPosition.x, -542, BG_DOWN.transform.localPosition.z);
        CHEST.transform.localPosition = new Vector3(CHEST.transform.localPosition.x,10, CHEST.transform.localPosition.z);
        DUIHUAN.transform.localPosition = new Vector3(DUIHUAN.transform.localPosition.x, 80 , DUIHUAN.transform.localPosition.z);
    }
}
