/*
 * Scene singleton pool of GameObjects. addObjTolist creates countToPool inactive copies of each
 * configured prefab as children of the pool. getObjByTag hands out the first inactive object with
 * the tag; failing that, it instantiates one more from the first prefab with that tag and raises
 * that prefab's count. Callers activate what they get and deactivate it to free it again.
 */
using System.Collections.Generic;
using UnityEngine;

//内存池的类：
//公共变量为内存池中的物体信息列表和单例
//持有一个游戏物品对象的列表
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool intance;
    /// <summary>
    /// Filled in the Inspector; addObjTolist must run before getObjByTag can find any preallocated
    /// object.
    /// </summary>
    public List<ObjectPoolItem> poolItem = new List<ObjectPoolItem>();
    List<GameObject> objectPool = new List<GameObject>();
    void Awake()
    {
        intance = this;
    }

    public void addObjTolist()
    { 
        foreach(ObjectPoolItem item in poolItem)
        {
            for(int i=0;i<item.countToPool;i++)
            {
                GameObject go = Instantiate(item.objectToPool);
                go.transform.parent = this.transform;
                go.SetActive(false);
                objectPool.Add(go);
            }
        }
    }

    //根据tag查找那是哪个游戏物体
    public GameObject getObjByTag(string tag)
    {
        for(int i=0;i<objectPool.Count;i++)
        {
            // An object counts as free only while it is inactive in the hierarchy; any active one
            // is in use.
            if(objectPool[i].activeInHierarchy==false  &&  objectPool[i].tag == tag)
            {
                return objectPool[i];
            }
        }
        foreach(ObjectPoolItem item in poolItem)
        { 
            if(item.objectToPool.tag ==tag)
            {
                // The extra object is returned inactive and is also kept in the pool list for
                // reuse.
                GameObject go = Instantiate(item.objectToPool);
                item.countToPool++;
                go.transform.parent = this.transform;
                go.SetActive(false);
                objectPool.Add(go);
                return go;
            }
        }
        Debug.LogWarning("从对象池中提取游戏物体的方法没有执行！！！");
        // Reached only when no configured prefab carries the tag, so callers get null.
        return null;
    }

}
