// Stand-in for the car controller package's camera (outside code): it holds the car it follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {

	public Transform _playerCar;
}
