/*
 * Always returns a one-item list holding the fever road, with both numeric arguments set to zero.
 */
using System.Collections;
using System.Collections.Generic;

public class FeverRoadSelector : RoadSelector
{
	public override IList<RoadSelectResult> GetNextRoads ()
	{
        RoadSelectResult feverRoad = new RoadSelectResult("road-vvv-fever", 0, 0);

        IList<RoadSelectResult> result = new List<RoadSelectResult>();

        result.Add(feverRoad);

        return result;
	}
}
