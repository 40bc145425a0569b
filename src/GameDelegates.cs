/*
 * Callback signatures for game start, game end with a success flag, and four parameterless grab
 * notifications.
 */
namespace Game
{
	public delegate void GameStartedDelegate();
	public delegate void GameEndedDelegate(bool success);
}

public delegate void GrabMom();
public delegate void GrabNotMom();
public delegate void GrabGoodMom();
public delegate void GrabBadMom();
