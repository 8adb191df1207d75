using UnityEngine;




/// <summary>
/// Holds the figure's Animation for the pause button; FigureMain.MakeFugire sets it to each new
/// figure.
/// </summary>
[System.Serializable]
public class buttonAnimationPause : MonoBehaviour
{
	public static Animation sampleAnimation;
}
