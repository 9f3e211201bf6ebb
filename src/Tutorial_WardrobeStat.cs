/*
 * An empty component class: no data, no methods, no Unity callbacks.
 */
using UnityEngine;

public class Tutorial_WardrobeStat : MonoBehaviour
{
}
