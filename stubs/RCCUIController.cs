// Stand-in for RCCUIController, the on-screen control of a car-physics package that is not rebuilt: a
// component the scripts enable and disable.
using UnityEngine;

public class RCCUIController : MonoBehaviour { }
