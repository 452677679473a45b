// Stand-in for Unity's standard asset FPSInputController (first-person input): the scripts only turn it on and off.
using UnityEngine;

public class FPSInputController : MonoBehaviour { }
