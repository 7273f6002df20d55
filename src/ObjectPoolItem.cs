/*
 * Serializable pool entry: a prefab and how many copies to preallocate.
 */
using UnityEngine;

//内存池物品类
[System.Serializable]
public class ObjectPoolItem
{
    public GameObject objectToPool;
    public int countToPool;
    public bool shouldExpand = true;
}
