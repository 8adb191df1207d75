using UnityEngine;




/// <summary>
/// Holds the figure's Animation for the animation buttons; FigureMain.MakeFugire sets it to each
/// new figure.
/// </summary>
[System.Serializable]
public class buttonSetAnimation : MonoBehaviour
{
	public static Animation animationChange;
}
