/*
 * A component without fields or methods; attached, it does nothing.
 */
using UnityEngine;

public class Tutorial_EducationEnd : MonoBehaviour
{
}
