/*
 * Shifts several UI objects to fit the device's screen type, once when the object starts. Start
 * picks one layout routine from the resolution type reported by GameGate. The iPX, Samsun and
 * Google routines apply the same values: they move Down and BiaoTi vertically and resize the clip
 * area of Scroll_Close. iPad and iPadPro instead move DownFight and Return horizontally. Any other
 * resolution type leaves the positions set in the scene unchanged.
 */
using UnityEngine;

public class JinxIpxDark : MonoBehaviour {

    /// <summary>
    /// Scene references assigned in the inspector; each branch uses only some of them.
    /// </summary>
    [SerializeField] GameObject Down;
    [SerializeField] GameObject BiaoTi;
    [SerializeField] GameObject DownFight;
    [SerializeField] GameObject Return;
    [SerializeField] UIPanel Scroll_Close;
    
    /// <summary>
    /// Runs once, before the first frame.
    /// </summary>
    void Start()
    {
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
        else if (GameGate.sharedInstance.GetResolutionType == ResolutionType.Google)
        {
            GoogleWeaponUIRefresh();
        }
    }

    void IPxWeaponUIRefresh()
    {
        // Keeps x and z and replaces only y, so Down lands at -569 and BiaoTi at -450.
        Down.transform.localPosition = new Vector3(Down.transform.localPosition.x, -569, Down.transform.localPosition.z);
        BiaoTi.transform.localPosition = new Vector3(BiaoTi.transform.localPosition.x, -450, BiaoTi.transform.localPosition.z);
        // Clip area centred on the panel origin, 1000 wide and 1080 tall.
        Scroll_Close.clipRange = new Vector4(0, 0, 1000, 1080);
    }
    void IPdWeaponUIRefresh()
    {
        // Sets only x, to 327 for DownFight and -390 for Return, keeping y and z.
        DownFight.transform.localPosition = new Vector3(327.0f, DownFight.transform.localPosition.y, DownFight.transform.localPosition.z);
        Return.transform.localPosition = new Vector3(-390.0f, Return.transform.localPosition.y, Return.transform.localPosition.z);
    }

    void SamsunWeaponUIRefresh()
    {
        // Same values as the iPX layout.
        Down.transform.localPosition = new Vector3(Down.transform.localPosition.x, -569, Down.transform.localPosition.z);
        BiaoTi.transform.localPosition = new Vector3(BiaoTi.transform.localPosition.x, -450, BiaoTi.transform.localPosition.z);
        Scroll_Close.clipRange = new Vector4(0, 0, 1000, 1080);
    }

    void GoogleWeaponUIRefresh()
    {
        // Same values as the iPX layout.
        Down.transform.localPosition = new Vector3(Down.transform.localPosition.x, -569, Down.transform.localPosition.z);
        BiaoTi.transform.localPosition = new Vector3(BiaoTi.transform.localPosition.x, -450, BiaoTi.transform.localPosition.z);
        Scroll_Close.clipRange = new Vector4(0, 0, 1000, 1080);
    }
}
