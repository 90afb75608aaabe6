// Stand-in for the waypoint package's mover (outside code): only its pause and resume.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour {

		public bool paused;

		// Stops the movement until Resume(), or for that many seconds when more than 0.
		public void Pause (float seconds = 0f) {
			paused = true;
			if (seconds > 0f) Invoke ("Resume", seconds);
		}

		public void Resume () {
			paused = false;
		}
	}
}
