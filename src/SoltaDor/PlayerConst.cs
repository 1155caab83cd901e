/*
 * Tuning values for joystick-driven movement: hold time and maximum angle.
 */
using UnityEngine;

namespace SoltaDor
{
public class PlayerConst

{

     public const float MOVE_INTERVAL = 0.5f;//判定摇杆行走多久向摇杆方向走
     public const float LIMIT_MOVE_ANGLE = 10;//移动最大角度
}
}
