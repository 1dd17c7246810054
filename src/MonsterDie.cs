/*
 * Kills or flags a monster when its side-wall collider, named sideWallTrriger, enters this
 * trigger; the Monster component sits on that collider's grandparent.
 */
using UnityEngine;

public class MonsterDie : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if ("sideWallTrriger".Equals(other.gameObject.name))
        {
            Monster monster = other.transform.parent.parent.GetComponent<Monster>();
            // Monsters in the listed states get MonsterDie; other states, such as SCARERUN, skip
            // it.
            if (monster.mosterState == MonsterState.BEATTACKBACK ||
                monster.mosterState == MonsterState.BEHITBACK ||
                monster.mosterState == MonsterState.RUN ||
                monster.mosterState == MonsterState.RUNCALLUP ||
                monster.mosterState == MonsterState.HITGETUP ||
                monster.mosterState == MonsterState.ATTACKGETUP ||
                monster.mosterState == MonsterState.WARNING ||
                monster.mosterState == MonsterState.None||
                monster.mosterState == MonsterState.TREADDIEBACK||
                monster.mosterState == MonsterState.ATTACKING||
                monster.mosterState == MonsterState.SCAREBACK)
            {
                monster.MonsterDie();
            }
            // Reads the state again after any MonsterDie call; RUN appears in both lists, so a
            // running monster can receive both calls.
            if (monster.mosterState ==MonsterState.SCARERUN||
                monster.mosterState==MonsterState.RUN)
            {
                monster.SetMonsterKillState(-1);
            }
        }
    }


}
