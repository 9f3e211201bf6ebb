/*
 * Keeps one list of instances per prefab, keyed by the prefab reference, where an inactive
 * instance counts as free. GetObject creates a pool on first use, hands out and activates the
 * first inactive copy under the given parent, or instantiates a new copy and adds it to the list
 * when none is free. Restore returns a copy by deactivating it and parenting it back under the
 * pool.
 */
using UnityEngine;
using System.Collections.Generic;

public sealed class ObjectPool : Singleton<ObjectPool>
{
    private Dictionary<GameObject, List<GameObject>> objectPools = new Dictionary<GameObject, List<GameObject>>();
    private List<GameObject> tempPool;

    void Awake()
    {
        gameObject.AddComponent<UIPanel>();
    }

    public bool CreatePool(GameObject objToPool, int initialPoolSize)
    {
        if (objToPool == null) return false;
        // A second call for the same prefab is refused and the existing pool is kept.
        if (objectPools.ContainsKey(objToPool)) return false;
        List<GameObject> tempPool = new List<GameObject>();

        for (int i = 0; i < initialPoolSize; i++)
        {
            GameObject newObject = Instantiate(objToPool, Vector3.zero, Quaternion.identity);
            newObject.SetActive(false);
            newObject.transform.parent = this.transform;
            tempPool.Add(newObject);
        }

        objectPools.Add(objToPool, tempPool);

        return true;
    }

    public GameObject GetObject(GameObject objToPool, Transform parent)
    {
        if (!objectPools.ContainsKey(objToPool))
        {
            // The single copy made here is taken by the loop below.
            CreatePool(objToPool, 1);
        }

        tempPool = objectPools[objToPool];
        // Copies destroyed with a parent that held them are dropped.
        tempPool.RemoveAll(o => o == null);

        for (int i = 0; i < tempPool.Count; i++)
        {
            // Availability is read only from activeSelf, so a copy deactivated elsewhere without
            // Restore is also handed out.
            if (!tempPool[i].activeSelf)
            {
                tempPool[i].transform.parent = parent;
                tempPool[i].SetActive(true);
                return tempPool[i];
            }
        }

        GameObject newObject = Instantiate(objToPool, Vector3.zero, Quaternion.identity);
        newObject.transform.parent = parent;
        newObject.SetActive(true);
        tempPool.Add(newObject);
        return newObject;
    }

    public void Restore(GameObject objToPool)
    {
        // Works on any object passed in and does not check that it came from a pool.
        objToPool.SetActive(false);
        objToPool.transform.parent = this.transform;
    }
}
