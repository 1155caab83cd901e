/*
 * Draws debug lines every frame, in edit mode too: the segment from obj1 to obj2 in yellow, blue
 * range-long directions from each end toward target, and a red horizontal perpendicular at each
 * end.
 */
using UnityEngine;

/* 知识点:									
1. 两点之间的连线是直线, 直线的方向向量可以被确定, 因为有向量外积的方法, 可以算出这个直线的垂线[外积又称为叉积]
2. 以垂线为方向向量, 加上直线上两点的各自的坐标, 分别可以求出两条射线
【2023.10.27】
*/

[ExecuteInEditMode]
public class MoveTest : MonoBehaviour
{
    public Transform target;
    public Transform obj1;
    public Transform obj2;
    public float range = 1;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Vector3 a = target.position;
        Vector3 b = obj1.position;
        Vector3 c = obj2.position;
        Debug.DrawLine(b, c, Color.yellow);

        Vector3 v1 = (a - b).normalized;
        Debug.DrawLine(b, b + v1 * range, Color.blue);
        Vector3 p1 = Vector3.Cross(v1, Vector3.up) * range;
        float angle1 = Vector3.Angle(c - b, p1);
        // Crossing with up gives a horizontal perpendicular. It is flipped when it lies within 90
        // degrees of the other end, so the red line points away from the segment.
        Vector3 pb = b + p1 * (angle1 < 90 ? -1 : 1);
        Debug.DrawLine(b, pb, Color.red);

        Vector3 v2 = (a - c).normalized;
        Debug.DrawLine(c, c + v2 * range, Color.blue);
        Vector3 p2 = Vector3.Cross(v2, Vector3.up) * range;
        float angle2 = Vector3.Angle(b - c, p2);
        Vector3 pc = c + p2 * (angle2 < 90 ? -1 : 1);
        Debug.DrawLine(c, pc, Color.red);
    }
}
