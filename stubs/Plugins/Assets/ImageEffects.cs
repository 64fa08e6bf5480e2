// Stand-in for the camera image effects FastBloom (Unity's image effects) and AmplifyColorEffect (Amplify Color):
// components the game switches on and off (enabled); nothing is rendered.
using UnityEngine;

public class FastBloom : MonoBehaviour { }

public class AmplifyColorEffect : MonoBehaviour { }
