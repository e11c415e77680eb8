/*
 * Textures are loaded once per path and kept. Game objects come from a stack per prefab path,
 * which is refilled by instantiating the prefab only when it is empty. Each object made for a pool
 * is recorded with its path in pooledFrom. freeGameObject uses that record to find the stack to
 * push the object back onto, so only pooled objects may be freed. The maps are static, and init
 * empties them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Caches textures by path, and hands out game objects from a pool per prefab that starts with
/// GameOptions.defaultPoolerSize objects and grows by defaultPoolerIncrement.
/// </summary>
public class ResourceManager
{
    private static Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
    private static Dictionary<string, Stack<GameObject>> pools = new Dictionary<string, Stack<GameObject>>();
    private static Dictionary<GameObject, string> pooledFrom = new Dictionary<GameObject, string>();

    public static void init()
    {
        textures.Clear();
        pools.Clear();
        pooledFrom.Clear();
    }

    public static Texture2D loadTexture(string path)
    {
        Texture2D texture;
        if (!textures.TryGetValue(path, out texture))
        {
            texture = Resources.Load(path, typeof(Texture2D)) as Texture2D;
            if (texture == null)
            {
                EvilLogger.log("ResourceManager: texture not found: " + path, LogMode.error);
            }
            // Null is cached too, so a missing texture is logged once and later calls return null
            // without loading again.
            textures[path] = texture;
        }
        return texture;
    }

    public static GameObject loadAndInstantiateGameObject(string path)
    {
        Stack<GameObject> pool;
        // With a pool size of 10 and an increment of 5, the first request for a path makes 10
        // objects and hands out one; an eleventh request with none freed finds the stack empty and
        // makes 5 more.
        int grow = GameOptions.Self.defaultPoolerIncrement;
        if (!pools.TryGetValue(path, out pool))
        {
            pool = new Stack<GameObject>();
            pools[path] = pool;
            grow = GameOptions.Self.defaultPoolerSize;
        }
        if (pool.Count == 0 && !fillPool(path, pool, grow))
        {
            return null;
        }
        GameObject go = pool.Pop();
        go.SetActive(true);
        return go;
    }

    /// <summary>
    /// The object is deactivated and handed out again by a later request for its prefab.
    /// </summary>
    public static void freeGameObject(GameObject go)
    {
        go.SetActive(false);
        pools[pooledFrom[go]].Push(go);
    }

    private static bool fillPool(string path, Stack<GameObject> pool, int count)
    {
        GameObject prefab = Resources.Load(path, typeof(GameObject)) as GameObject;
        if (prefab == null)
        {
            EvilLogger.log("ResourceManager: prefab not found: " + path, LogMode.error);
            return false;
        }
        for (int i = 0; i < count; i++)
        {
            GameObject go = Object.Instantiate(prefab) as GameObject;
            go.SetActive(false);
            pooledFrom[go] = path;
            pool.Push(go);
        }
        return true;
    }
}
