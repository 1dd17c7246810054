/*
 * Tints the tint-color property of the materials on this object's mesh renderers and its
 * children's, and toggles whether those renderers draw. Start applies a default tint, then
 * registers this component with the notification center for two notifications whose handlers read
 * a color or a show flag from the notification data.
 */
using UnityEngine;

public class GamePlaneColor : MonoBehaviour {

    /// <summary>
    /// Color32 channels become 0–1 floats, so 40 becomes about 0.157 and the alpha of 20 about
    /// 0.078.
    /// </summary>
    private Color PlaneColor = new Color32(40,0,20,20);
   
    void Start () {

        changePlaneColor(PlaneColor);
        NotificationCenter.DefaultCenter.AddObserver(this, QuabeDorNotificationConstant.Notify_Change_PlaneColorTexture);
        NotificationCenter.DefaultCenter.AddObserver(this, QuabeDorNotificationConstant.Notify_Show_PlaneColorTexture);
    }
    void ShowThePlaneColor(Notification notifyData)
    {
        // An absent or non-bool value makes this cast throw.
        bool isshowPlane = (bool)notifyData.data["ShowPlane"];
        MeshRenderer[] transBgMats = this.GetComponentsInChildren<MeshRenderer>(true);
        if (transBgMats != null && transBgMats.Length > 0)
        {
            for (int i = 0, cnt = transBgMats.Length; i < cnt; ++i)
            {
                transBgMats[i].enabled = isshowPlane;
            }
        }
    }

    void NotifyChangePlaneColorTexture(Notification notifyData)
    {
        Color _PancolorData = (Color)notifyData.data["Planecolor"];
        changePlaneColor(_PancolorData);
    }
    void changePlaneColor(Color _Pancol)
    {
        // Passing true also collects renderers on inactive children.
        MeshRenderer[] transBgMats = this.GetComponentsInChildren<MeshRenderer>(true);
        if (transBgMats != null && transBgMats.Length > 0)
        {
            for (int i = 0, cnt = transBgMats.Length; i < cnt; ++i)
            {
                MeshRenderer render = transBgMats[i];
                SetTextureColor(GetMaterial(render), _Pancol);
            }
        }
    }
    void SetTextureColor(Material mat,Color _Pancol)
    {
        // Materials whose shader lacks _TintColor are skipped.
        if (mat != null && mat.HasProperty("_TintColor"))
        {
            mat.SetColor("_TintColor", _Pancol);
        }
    }
    Material GetMaterial(Renderer render)
    {
        // Writing to the shared material changes every renderer that uses it.
        return render.sharedMaterial;
    }
}
