/*
 * On click, plays a one-pass HOTween sequence that pulses this transform's localScale with three
 * relative tweens played one after another.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class BuyButtenTween : MonoBehaviour {

    void OnClick () {
        //BuyButtenTween effect 
        Sequence sequence = new Sequence(new SequenceParms().Loops(1));
        sequence.Append(HOTween.To(transform, 0.2f, "localScale", new Vector3(0.2f, 0.2f, 0.2f), true, EaseType.EaseOutCubic, 0));
        // The relative steps +0.2, -0.4 and +0.2 add up to zero, so the button ends at its
        // starting scale.
        sequence.Append(HOTween.To(transform, 0.3f, "localScale", new Vector3(-0.4f, -0.4f, -0.4f), true, EaseType.EaseInCubic, 0));
        sequence.Append(HOTween.To(transform, 0.1f, "localScale", new Vector3(0.2f, 0.2f, 0.2f), true, EaseType.EaseInCubic, 0));
        sequence.Play();
	}

}
