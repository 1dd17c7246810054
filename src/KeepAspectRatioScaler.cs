/*
 * Awake subscribes to UI_ADJUST_SCREEN; AdjustScreen scales this transform by the screen's
 * width/height ratio against a 640x1136 reference and shifts localPosition.y, shrinking it further
 * on screens wider than 2:3.
 */
using UnityEngine;
using Holoville.HOTween;

public class KeepAspectRatioScaler : MonoBehaviour {

    void Awake() {
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_ADJUST_SCREEN);
    }

    void AdjustScreen() {
        float aspectRatio = Screen.width * 1.0f / Screen.height;//width/height
        float referenceRatio = 640f / 1136f;
        float scale = aspectRatio / referenceRatio;
        // For 768x1024 the aspect is 0.75, scale is about 1.331 and the offset is about -188.
        float oriPosition = -((scale - 1) * 1136 / 2);

        float screenRatioMin = 0.666666666667f;//width/height

        if (aspectRatio != referenceRatio) {
            this.transform.localScale = new Vector3(scale, scale, scale);
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + oriPosition, this.transform.localPosition.z);
        }

        // Scale drops by twice the excess over 2:3 (1.331 - 0.167 ≈ 1.165), and y moves about
        // +94.5 more on top of the first shift.
        if (aspectRatio > screenRatioMin) {
            this.transform.localScale = new Vector3(scale - (aspectRatio - screenRatioMin) * 2, scale - (aspectRatio - screenRatioMin) * 2, scale - (aspectRatio - screenRatioMin) * 2);
            oriPosition = ((scale - (aspectRatio - screenRatioMin) * 2 - 1) * 1136 / 2);
            this.transform.localPosition = new Vector3(this.transform.localPosition.x, this.transform.localPosition.y + oriPosition + 1, this.transform.localPosition.z);
        }
    }
}
