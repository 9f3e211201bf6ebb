/*
 * A MonoBehaviour with an empty body, giving no fields or callbacks.
 */
using UnityEngine;

public class Tutorial_SawonInfo : MonoBehaviour
{
}
