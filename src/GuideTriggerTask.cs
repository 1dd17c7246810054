/*
 * Re-enables its BoxCollider on each enable and gives access to the shared player through curPlay.
 */
using UnityEngine;

public class GuideTriggerTask : MonoBehaviour 
{
    public Player curPlay
    {
        get { return Player.sharedPlayer(); }
    }

    private void OnEnable()
    {
        transform.GetComponent<BoxCollider>().enabled = true;
    }

    void OnTriggerEnter(Collider other)
    {
        // The object is identified only by its GameObject name.
        if (other.gameObject.name == "PlayerNoumenon")
        {
        }
    }
}
