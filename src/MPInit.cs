using System;
using UnityEngine;

// On "MultiplayerInit": brings the local player's bike into the race once MenuCamera enables it.
[Serializable]
public class MPInit : MonoBehaviour
{
}
