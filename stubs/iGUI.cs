// Stand-in for the iGUI package's elements the game uses: iGUILoadingIndicator (a spinner with a
// rotation speed) and iGUICountdown (counts its value down to zero in seconds while enabled, then
// switches itself off). Nothing is drawn.
using UnityEngine;

namespace iGUI
{
	public partial class iGUIElement : MonoBehaviour { }
	public partial class iGUILoadingIndicator : iGUIElement
	{
		public float rotationSpeed;
		public float rotation;
		void LateUpdate() { rotation = (rotation + rotationSpeed) % 360; }
	}
	public partial class iGUICountdown : iGUILoadingIndicator
	{
		public float value = 10;
		void Update()
		{
			value -= Time.deltaTime;
			if (value <= 0) { value = 0; enabled = false; }
		}
	}
}
