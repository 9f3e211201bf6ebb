/*
 * This class body is empty; the component carries no state or logic.
 */
using UnityEngine;

public class Tutorial_PlanResult : MonoBehaviour
{
}
