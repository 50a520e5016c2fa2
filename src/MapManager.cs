/*
 * Streams ground ahead of the player in 15-unit sections, keeping up to three live sections in
 * currentMap, nextMap and laterMap. Update calls CreateMap once the player's x plus 15 passes
 * sceneValue*15. Each call fills the first empty list with five pooled objects. When all three
 * lists are full, it hides the oldest section and shifts the lists down. sceneValue then counts
 * the next section.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MapManager : MonoBehaviour
{
    public int sceneValue;
    List<GameObject> GoList1;
    List<GameObject> GoList2;
    public List<GameObject> currentMap;
    public List<GameObject> nextMap;
    public List<GameObject> laterMap;
    public bool isCreate = true;
    private void Awake()
    {
    }
    void Start()
    {
        CreateMap();
    }
    private void Update()
    {
        // For example, with sceneValue 2 the next section starts at x 30, so it is built once the
        // player passes x 15.
        if (RoleManager.instance.nowPlayer.transform.position.x + 15 > sceneValue * 15 && isCreate)
        {
            isCreate = false;
            CreateMap();
        }
    }
    //创建地面
    void CreateMap()
    {
        if (currentMap.Count == 0)
        {
            int index1;
            for (int i = 0; i < 5; i++)
            {
                // The int overload excludes the upper bound, so pool indices 1 to 5 are used.
                index1 = Random.Range(1, 6);
                GameObject ob1 = PoolManager.instance.GetObject(index1);
                // Places five tiles 3 units apart, at x offsets 0 to 12 from the section start and
                // y -5.
                ob1.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                ob1.SetActive(true);
                currentMap.Add(ob1);
            }
        }
        else if (nextMap.Count == 0)
        {
            int index1;
            for (int i = 0; i < 5; i++)
            {
                index1 = Random.Range(1, 6);
                GameObject ob1 = PoolManager.instance.GetObject(index1);
                ob1.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                ob1.SetActive(true);
                nextMap.Add(ob1);
            }
        }
        else if (laterMap.Count == 0)
        {
            int index1;
            for (int i = 0; i < 5; i++)
            {
                index1 = Random.Range(1, 6);
                GameObject ob1 = PoolManager.instance.GetObject(index1);
                ob1.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                ob1.SetActive(true);
                laterMap.Add(ob1);
            }
        }
        else
        {
            // The oldest section's objects are deactivated before the lists shift, so at most
            // three sections stay visible.
            foreach (GameObject go in currentMap)
            {
                go.SetActive(false);
            }
            currentMap = nextMap;
            nextMap = laterMap;
            laterMap=new List<GameObject>();
            int index1;
            for (int i = 0; i < 5; i++)
            {
                index1 = Random.Range(1, 6);
                GameObject ob1 = PoolManager.instance.GetObject(index1);
                ob1.transform.position = new Vector3(sceneValue * 15 + i * 3, -5f, 0);
                ob1.SetActive(true);
                laterMap.Add(ob1);
            }

        }
      
        sceneValue++;
        print(sceneValue*5);
        isCreate = true;
    }
}
