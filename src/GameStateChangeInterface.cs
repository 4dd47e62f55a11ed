/// <summary>
/// Declares one method, OnGameOver, for implementing classes.
/// </summary>
public interface GameStateChangeInterface
{
	void OnGameOver();
}
