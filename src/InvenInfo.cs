using UnityEngine;
using LitJson;

/// <summary>
/// Plain inventory record fields.
/// </summary>
public class InvenInfo
{
    public int a;
    public int b;
    public int c;
    public string text;
    public int pk;
}
