/*
 * Has no members at all, so attaching it changes nothing.
 */
using UnityEngine;

public class Tutorial_SellResult : MonoBehaviour
{
}
