/*
 * Serializable entry for an owned object, keyed by id. The constructor looks up its ObjectData
 * row, and CompareTo sorts entries by ascending id.
 */
using System;
using UnityEngine;
using LitJson;

[System.Serializable]
public class Item_Object : IComparable<Item_Object>
{
    public Item_Object(int _id)
    {
        id = _id;
        SetTable();
    }

    public int CompareTo(Item_Object target)
    {
        if (id < target.id)
        {
            return -1;
        }
        else if (id > target.id)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    public int id;
    public ObjectData table;
    public void SetTable()
    {
        // List.Find returns null when no row has this id, so table can stay null.
        table = Singleton<TableDataManager>.Instance.m_ObjectData.Find(r => r.id == id);
    }
}
