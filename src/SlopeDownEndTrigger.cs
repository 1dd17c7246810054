/*
 * Tells the player or a road-following monster, matched by collider name, that a downward slope is
 * finished; triggers placed below z 50 also briefly draw the level's second prefab from the pool.
 */
using UnityEngine;
using System.Collections;


public class SlopeDownEndTrigger : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "PlayerNoumenon") {
			Player.sharedPlayer().SlopeDownHasComplete();

			if (gameObject.transform.position.z < 50) {
				StartCoroutine("FristPreloadRoad");
			}

		}
		if (other.gameObject.name == "RoadFollowerFish") {
			// The Monster component sits on the collider's grandparent transform.
			other.transform.parent.parent.GetComponent<Monster>().SlopeDownHasComplete();

		}

	}

	IEnumerator FristPreloadRoad()
	{
        yield return new WaitForSeconds(0.1f);
		ObstacleManager om =Player.sharedPlayer().roadFollower.transform.GetChild(1).GetComponent<ObstacleManager>();

		System.Collections.Generic.List<string> prefabsList =om.GetCurrentLvPrefanbName();
		// Index 1 is used, so at least two prefab names are required.
		if (prefabsList.Count > 1) {
            GameObject instance = ObjectPool.DefaultObjectPool.GetObjectFromPool( prefabsList[1],
              this.transform, this.transform);

			yield return  new WaitForSeconds(0.1f);

            // The instance is returned 0.1 seconds after being taken.
            ObjectPool.DefaultObjectPool.returnObjectToPool(instance);

        }
	}
}
