/*
 * Describes an office by id: staff count, gold and cash prices, plan, product and night values,
 * image name, and ObjectType counts.
 */
using UnityEngine;
using System.Collections.Generic;

public class OfficeData {

    public eOffice id;
    public string name;             // 이름
    public int nameLI;

    public int sawonCount;
    public int buyGold;
    public int buyCash;
    public int plan;
    public int product;
    public int night;
    public string Img;

    public Dictionary<ObjectType, int> li_openObject = new Dictionary<ObjectType, int>();
}
