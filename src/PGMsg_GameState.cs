/*
 * Message that carries a game-state string and, optionally, a Parkour_Role; both are read-only and
 * set only in a constructor.
 */
using GameFramework.Messaging;
using XLua;

[Hotfix]
public class PGMsg_GameState : BaseMessage
{
	public readonly string  gameState;
	public readonly Parkour_Role  parkourRole;

	/// <summary>
	/// parkourRole keeps its default value here.
	/// </summary>
	public PGMsg_GameState(string _state)
	{
		gameState = _state;
	}

	public PGMsg_GameState(string _state, Parkour_Role _role)
	{
		gameState = _state;
		parkourRole = _role;
	}
}
