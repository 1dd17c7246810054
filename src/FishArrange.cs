/*
 * Stores the screen's pixel width in Globe.screenWorldWidth when the component wakes.
 */
using UnityEngine;
using LitJson;

public class FishArrange : MonoBehaviour
{
    public FishArrange()
    {
    }

    void Awake()
    {
        Globe.screenWorldWidth = Screen.width;
        ArrangeDo();
    }

    void ArrangeDo()
    {
    }
}
