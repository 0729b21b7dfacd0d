public static class EventManager
{
	public delegate void GameEvent();
	public static event GameEvent OnGameOver;
	
	public static void GameOver ()
	{
		if (OnGameOver != null)
		{
			OnGameOver();
		}
	}
}
