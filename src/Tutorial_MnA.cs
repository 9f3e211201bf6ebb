/*
 * An empty MonoBehaviour: it declares nothing, so it runs nothing.
 */
using UnityEngine;

public class Tutorial_MnA : MonoBehaviour
{
}
