// Empty stand-ins for the engine's stock vehicle scripts, which the game only turns on by name.
using UnityEngine;

public class CarController : MonoBehaviour
{
}
public class CarAudio : MonoBehaviour
{
}
public class CarUserControl : MonoBehaviour
{
}
