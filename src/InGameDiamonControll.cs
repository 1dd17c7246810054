/*
 * Spins a diamond pickup and credits one diamond on player contact.
 */
using UnityEngine;

public class InGameDiamonControll : MonoBehaviour
{
    public float speed = 500f;

    // Update is called once per frame
    void Update()
    {
        // Each Update adds speed × Player.dt degrees about Y, so 500 × 0.02 turns 10 degrees.
        transform.localRotation *= Quaternion.Euler(0, speed * Player.dt, 0);
    }
    
    void OnTriggerEnter(Collider other)
    {
        // No diamond is gained while the player is in success mode.
        if (other.gameObject.name == "PlayerNoumenon" && !Player.sharedPlayer().isSuccessMode )
        {
            Player.sharedPlayer().ingamedatamanager.temporarySavePointDataManager.GainDiamond(1);
            // Deactivating the object stops it from being collected twice.
            gameObject.SetActive(false);
        }
    }
}
