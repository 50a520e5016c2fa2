/*
 * Pools ground tiles by prefab number 1 to 5. GetObject hands back the first inactive tile of that
 * number, or else instantiates grounds[index - 1] at the origin and pools it. It does not activate
 * the tile, so until the caller does, the next call returns the same one.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour
{
    public static PoolManager instance;
    //拾取特效
    public GameObject xsuili1;
    public GameObject xsuili2;
    //地面预制体 1-5
    public GameObject[] grounds;
    Dictionary<int, List<GameObject>> pools = new Dictionary<int, List<GameObject>>();
    private void Awake()
    {
        instance = this;
    }
    //取出一块地面 没有空闲的就新建
    public GameObject GetObject(int index)
    {
        if (!pools.ContainsKey(index))
        {
            pools[index] = new List<GameObject>();
        }
        foreach (GameObject go in pools[index])
        {
            if (!go.activeSelf)
            {
                return go;
            }
        }
        GameObject ob = Instantiate(grounds[index - 1], Vector3.zero, Quaternion.identity);
        pools[index].Add(ob);
        return ob;
    }
}
