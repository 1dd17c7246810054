/*
 * Flies a collected chest in local space to its parent's origin, then shows an effect, plays a
 * sound and returns it to the object pool. GetHushiChest copies the local position into three
 * public floats and tweens them: X and Z go to zero over treasureFlyTime, and Y rises by
 * diamondYOffSet and then moves to DoffSet, each half taking half that time. Only the X tween's
 * update callback writes the floats back to the transform, and its completion starts the pooling
 * coroutine.
 */
using UnityEngine;
using System.Collections;


public class HushiBoxTexiao : MonoBehaviour {
    private Holoville.HOTween.Sequence treasureYsequence;

    [HideInInspector]
    public float treasureLocalX;
    [HideInInspector]
    public float treasureLocalY;
    [HideInInspector]
    public float treasureLocalZ;
    public float treasureFlyTime = 0.5f;
    public float DoffSet;
    public float CoffSet;
    public float coinYOffSet = 1.0f;
    public float diamondYOffSet = 2.0f;
    public float waitTime = 0.5f;
    public void GetHushiChest()
    {
        treasureYsequence = new Holoville.HOTween.Sequence(new Holoville.HOTween.SequenceParms().Loops(1));

        treasureLocalX = this.transform.localPosition.x;
        treasureLocalY = this.transform.localPosition.y;
        treasureLocalZ = this.transform.localPosition.z;

        // For example, with treasureFlyTime 0.5, a start y of 1 and diamondYOffSet 2, y reaches 3
        // at 0.25 s and DoffSet at 0.5 s.
        treasureYsequence.Append(Holoville.HOTween.HOTween.To(this, treasureFlyTime / 2.0f, new Holoville.HOTween.TweenParms().Prop("treasureLocalY", transform.localPosition.y + diamondYOffSet).Ease(Holoville.HOTween.EaseType.Linear)));
        treasureYsequence.Append(Holoville.HOTween.HOTween.To(this, treasureFlyTime / 2.0f, new Holoville.HOTween.TweenParms().Prop("treasureLocalY", DoffSet).Ease(Holoville.HOTween.EaseType.Linear)));

        // The Y sequence reaches the transform only through this callback, which works because
        // both last treasureFlyTime.
        Holoville.HOTween.HOTween.To(this, treasureFlyTime, new Holoville.HOTween.TweenParms().Prop("treasureLocalX", 0).Ease(Holoville.HOTween.EaseType.Linear).OnUpdate(SetTreasurePosition).OnComplete(MoveTreasureFromPlayer));
        Holoville.HOTween.HOTween.To(this, treasureFlyTime, new Holoville.HOTween.TweenParms().Prop("treasureLocalZ", 0).Ease(Holoville.HOTween.EaseType.Linear));

        treasureYsequence.Play();
    }

    private void SetTreasurePosition()
    {

        this.transform.localPosition = new Vector3(treasureLocalX, treasureLocalY, treasureLocalZ);
    }

    private IEnumerator WaitToMoveTreasureFromPlayer() {
        Player.sharedPlayer().particleActiveManager.CreateIngamePitchGetHuShiChest();
        // The particle starts at once, while the sound and deactivation wait waitTime seconds.
        yield return new WaitForSeconds(waitTime);
        JinxAudioService.AudioService.PlaytAudio("SFX_GetDiamond", 1f);
        this.gameObject.SetActive(false);

        ObjectPool.DefaultObjectPool.returnObjectToPool(this.gameObject);
    }

    private void MoveTreasureFromPlayer()
    {
        StartCoroutine(WaitToMoveTreasureFromPlayer());
    }

}
