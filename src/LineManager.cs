/*
 * Lets the player drag out one straight segment with the left mouse button, paid for from
 * GameManager energy at two energy per world unit of length, and keeps a thin BoxCollider2D child
 * aligned with it. Start loads the material and builds the single reused LineRenderer with its
 * collider child. Update then handles press, hold and release each frame, but only while energy is
 * above zero and time is not paused. Each step that moves the end point also calls
 * addColliderToLine. InitLine collapses both the line and the collider.
 */
using UnityEngine;

public class LineManager : MonoBehaviour
{
    public static LineManager instance;
    LineRenderer line;
    /// <summary>
    /// Set true on each press and false after the release charge, so a stroke is charged at most
    /// once on release.
    /// </summary>
    public bool isJian = true;
    Vector3 mousePos;
    Vector3 startPos;
    Vector3 endPos;
    //画笔材质
    Material lineMaterial;
    void Start()
    {
        instance = this;
        lineMaterial = Resources.Load("cs", typeof(Material)) as Material;
        CreateLine();
    }
    private void Update()
    {
        if (GameManager.instance.energy > 0 && Time.timeScale > 0)
        {
            if (Input.GetMouseButtonDown(0))
            {
                //画笔创建
               isJian = true;
                mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Fixes depth at 1, so both ends lie on the same plane that InitLine resets to.
                mousePos.z = 1;
                line.SetPosition(0, mousePos);
                line.SetPosition(1, mousePos);
                startPos = mousePos;
            }
            else if (Input.GetMouseButtonUp(0))
            {
                if (line)
                {
                    mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    mousePos.z = 1;
                    endPos = mousePos;
                    // Release keeps the end point and charges energy only when the full cost fits;
                    // a stroke that ran out while held was already clamped and charged below.
                    if (Vector2.Distance(startPos, endPos) * 2 <= GameManager.instance.energy)
                    {
                        line.SetPosition(1, mousePos);
                        addColliderToLine();
                        //能量
                        if (isJian)
                        {
                            GameManager.instance.energy -= Vector2.Distance(startPos, endPos) * 2;
                        }
                        isJian = false;
                        UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);
                    }
                }
            }
            else if (Input.GetMouseButton(0))
            {
                if (line)
                {
                    mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    mousePos.z = 1;
                    endPos = mousePos;
                    //能量
                    if (Vector2.Distance(startPos, endPos) * 2 >= GameManager.instance.energy)
                    {
                        endPos = mousePos = Vector3.Lerp(startPos, endPos, GameManager.instance.energy / (Vector2.Distance(startPos, endPos) * 2));
                        GameManager.instance.energy = 0;
                        UiManager.instance.gamePanel.transform.GetComponent<GamePanel>().UpdateInfo(GameManager.instance.score, GameManager.instance.energy);
                        line.SetPosition(1, mousePos);
                        addColliderToLine();
                    }
                    else
                    {
                        line.SetPosition(1, mousePos);
                        addColliderToLine();
                    }
                }
            }
        }
    }
    //创建画笔
    void CreateLine()
    {
        line = new GameObject("line").AddComponent<LineRenderer>();
        line.startWidth = 0.75f;
        line.material = lineMaterial;
        line.useWorldSpace = true;
        // The collider lives on a child, so addColliderToLine and InitLine reach it through
        // GetChild(0).
        GameObject ColLine = new GameObject("lineCol");
        BoxCollider2D lineBox = ColLine.AddComponent<BoxCollider2D>();
        lineBox.transform.parent = line.transform;
    }
    //实时调整碰撞体的位置 角度  大小
    void addColliderToLine()
    {
        //长度
        float length = Vector3.Distance(startPos, endPos);
        line.transform.GetChild(0).GetComponent<BoxCollider2D>().size = new Vector3(length, 0.15f, 1);
        //位置
        Vector3 pos = (startPos + endPos) / 2;
        line.transform.GetChild(0).GetComponent<BoxCollider2D>().transform.position = pos;
        //角度

        float value = Mathf.Abs(startPos.y - endPos.y) / Mathf.Abs(startPos.x - endPos.x);
        if ((startPos.y < endPos.y && startPos.x > endPos.x) || (endPos.y < startPos.y && endPos.x > startPos.x))
        {
            value *= -1;
        }
        value = Mathf.Rad2Deg * Mathf.Atan(value);
        Quaternion ro = Quaternion.Euler(new Vector3(0, 0, value));
        line.transform.GetChild(0).GetComponent<BoxCollider2D>().transform.rotation = ro;
    }
    /// <summary>
    /// Shrinks the line to a point at the origin and zeroes the collider so nothing stays drawn or
    /// hit.
    /// </summary>
    public void InitLine()
    {
        line.SetPosition(0, new Vector3(0, 0, 1f));
        line.SetPosition(1, new Vector3(0, 0, 1f));
        startPos = Vector3.zero;
        endPos = Vector3.zero;
        line.transform.GetChild(0).GetComponent<BoxCollider2D>().size = Vector3.zero;
    }
}
