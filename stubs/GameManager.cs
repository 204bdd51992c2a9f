// Stand-in for the match-3 kit's GameManager, reached through JMFUtils.gm: the level's result,
// which the host sets.
public class GameManager
{
	public int score;
}

public static class JMFUtils
{
	public static GameManager gm;
}
