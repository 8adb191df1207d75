using UnityEngine;

/// <summary>
/// The throw-and-dodge game's state, read by ChikuwaFire and eatTargetMove: gamePlayMode 1 while
/// the game plays, damegaFlag while a hit is shown. No script among the game's files sets them
/// (the morpher of that game, whose statics these are, is not among them): in the Player they are
/// typed with the static command.
/// </summary>
public class game_MeshMorpher : MonoBehaviour
{
	public static int gamePlayMode;
	public static bool damegaFlag;
}
