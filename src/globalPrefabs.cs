/*
 * Caches objects loaded from a Resources path, keyed by the hash of each name, and looks them up
 * by name, falling back to emptyObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class globalPrefabs : ScriptableObject
{
    public static Dictionary<int, Object> objectList = new Dictionary<int, Object>();
    public static Object emptyObject;

    public static void LoadAll(string pPath)
    {
        var objs = Resources.LoadAll(pPath);

        foreach(var x in objs)
        {
            // Dictionary.Add throws on a repeated key, so loading the same path twice, or two
            // names with equal hashes, fails.
            objectList.Add(x.name.GetHashCode(),x);
        }
    }

    public static Object getPrefab(string objName)
    {
        Object result;

        if (objectList.TryGetValue(objName.GetHashCode(), out result))
        {
            return result;
        }
        Debug.Log("Object not found");
        return emptyObject;
    }

    public static void CreatePrefabs(string preName, GameObject tempObject)
    {
        // Stores the match for preName in emptyObject, or null when there is none; getPrefab
        // returns it on later misses.
        objectList.TryGetValue(preName.GetHashCode(), out emptyObject);
    }
}
