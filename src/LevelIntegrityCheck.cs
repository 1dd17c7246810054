/*
 * Checks that the scene's level pieces have obstacles along their length. CheckIntegrity finds the
 * ObstacleSorter objects, skips sea and wave containers, and passes each one to CheckLevel with a
 * segment length. CheckLevel gets the level's road list from the player's level manager and splits
 * the level along z into one segment per road entry. It logs a warning for each segment that has
 * no child, using GetFullName for the hierarchy path. CheckGuide finds a level's alley guide
 * starter and road-start switch trigger and reads their z positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelIntegrityCheck : MonoBehaviour
{
    /// <summary>
    /// Climbs from the object through its parents and puts each name in front, so a child "obst"
    /// under root "lv_a" gives "lv_a/obst".
    /// </summary>
    private string GetFullName(GameObject obj)
    {
        string fullName = string.Empty;
        for (Transform transform = obj.transform; transform != null; transform = transform.parent)
        {
            if (fullName.Length > 0)
            {
                fullName = transform.gameObject.name + "/" + fullName;
            }
            else
            {
                fullName = transform.gameObject.name;
            }
        }
        return fullName;
    }

    private void CheckLevel(GameObject level, float pathLength)
    {
        string levelKey = level.name;
        // A trailing "_f" is dropped, so "lv_x_f" uses the same road list as "lv_x".
        if (level.name.EndsWith("_f"))
        {
            levelKey = level.name.Substring(0, level.name.Length - 2);
        }
        // A level with no road entry is skipped without a warning.
        if (!Player.sharedPlayer().levelManager.GetLevelToRoad().ContainsKey(levelKey))
        {
            return;
        }
        IList<string> list = Player.sharedPlayer().levelManager.GetLevelToRoad()[levelKey];
        int count = list.Count;
        // Alley levels get one segment more than their road count, so 3 roads give 4 checked
        // segments.
        if (level.name.StartsWith("lv_alley_"))
        {
            count++;
        }
        // Only a child's local z counts toward coverage; a child outside every range, such as one
        // at negative z, covers nothing.
        bool[] covered = new bool[count];
        for (int j = 0; j < level.transform.childCount; j++)
        {
            float z = level.transform.GetChild(j).localPosition.z;
            for (int k = 0; k < count; k++)
            {
                // Segment k covers [k*pathLength, (k+1)*pathLength); with 116, a child at z 200
                // marks segment 1 because 116 <= 200 < 232.
                if ((z >= (k * pathLength)) && (z < ((k + 1) * pathLength)))
                {
                    covered[k] = true;
                }
            }
        }
        for (int k = 0; k < count; k++)
        {
            if (!covered[k])
            {
                Debug.LogWarning(GetFullName(level) + ": segment " + k + " has no obstacle");
            }
        }
    }

    public void CheckIntegrity()
    {
        // By default this lookup returns only active ObstacleSorter objects, so inactive levels
        // are not checked.
        ObstacleSorter[] sorterArray = FindObjectsOfType<ObstacleSorter>();
        foreach (ObstacleSorter sorter in sorterArray)
        {
            // Names containing "sea" or "WaveContainer" anywhere are left out of the check.
            if (sorter.gameObject.name.Contains("sea"))
            {
                continue;
            }
            if (sorter.gameObject.name.Contains("WaveContainer"))
            {
                continue;
            }
            // Segments are 116 units long, or 68 for alley levels. This test matches "lv_alley_"
            // anywhere in the name, but CheckLevel adds its extra segment only when the name
            // starts with it.
            float pathLength = 116;
            if (sorter.gameObject.name.Contains("lv_alley_"))
            {
                pathLength = 68;
            }
            CheckLevel(sorter.gameObject, pathLength);
        }
    }

    /// <summary>
    /// Takes the left alley guide starter if there is one, otherwise the right one. Transform.Find
    /// with a plain name searches only direct children.
    /// </summary>
    public void CheckGuide(GameObject level)
    {
        GameObject starter;
        if (level.transform.Find("GameGuideAlleyStarter_L") != null)
        {
            starter = level.transform.Find("GameGuideAlleyStarter_L").gameObject;
        }
        else if (level.transform.Find("GameGuideAlleyStarter_R") != null)
        {
            starter = level.transform.Find("GameGuideAlleyStarter_R").gameObject;
        }
        else
        {
            starter = null;
        }
        if (starter != null)
        {
            // Expects the guide's BoxCollider on the first child of the starter's first child.
            BoxCollider guideCollider = starter.transform.GetChild(0).GetChild(0).GetComponent<BoxCollider>();
            GameObject roadStart;
            // Uses the first of road-xiang-start-1 to -4 that exists as a direct child.
            if (level.transform.Find("road-xiang-start-1") != null)
            {
                roadStart = level.transform.Find("road-xiang-start-1").gameObject;
            }
            else if (level.transform.Find("road-xiang-start-2") != null)
            {
                roadStart = level.transform.Find("road-xiang-start-2").gameObject;
            }
            else if (level.transform.Find("road-xiang-start-3") != null)
            {
                roadStart = level.transform.Find("road-xiang-start-3").gameObject;
            }
            else if (level.transform.Find("road-xiang-start-4") != null)
            {
                roadStart = level.transform.Find("road-xiang-start-4").gameObject;
            }
            else
            {
                roadStart = null;
            }
            if (roadStart != null)
            {
                Transform switchTrigger = roadStart.transform.Find("SwitchTrigger");
                float z = guideCollider.transform.position.z;
                // Takes the trigger's world z minus its collider's local z size; a trigger at z 50
                // with size 10 gives 40.
                float triggerStart = switchTrigger.position.z - switchTrigger.GetComponent<BoxCollider>().size.z;
            }
        }
    }
}
