/// <summary>
/// Loads the level data for the current fever pattern: suffix is passed to the fever level
/// manager's name lookup and is also appended to the name it returns before the player's level
/// manager is asked for the data.
/// </summary>
public class FeverPatternSelector : PatternSelector{     

	public string suffix = string.Empty ;
	
	protected override string GetNormalPattern(){

		return JinxServiceFactory.SharedJinxServiceFactory().GetFeverLevelManager().GetNowFeverLevelName(suffix) ;
	}

    public override LevelData getNextPatternObjectData()
    {
        string realFeverPatternName = GetNormalPattern() + suffix;

        return Player.sharedPlayer().levelManager.GetCurrentLevelDataForOtherMode(realFeverPatternName);
    }
}
