/*
 * Plain data record pairing an Auto_Id with a Level value.
 */
using UnityEngine;

public class AutoInfo
{
    public int Auto_Id;
    public int Level;
}
