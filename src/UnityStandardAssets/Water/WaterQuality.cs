using UnityEngine;

namespace UnityStandardAssets.Water
{
	/// <summary>
	/// Water quality levels, with values ordered from Low 0 to High 2.
	/// </summary>
	public enum WaterQuality { High = 2, Medium = 1, Low = 0 };
}
