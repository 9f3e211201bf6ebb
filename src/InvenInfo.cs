/*
 * Plain data record for one inventory entry: goods type, amount, text and pk.
 */
using UnityEngine;
using LitJson;

public class InvenInfo
{
    public int goodsType;
    public int amount;
    public int c;
    public string text;
    public int pk;
}
