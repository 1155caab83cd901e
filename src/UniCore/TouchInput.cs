/*
 * Each Update reads every current touch and keeps per-finger state keyed by fingerId. A finger
 * that begins, or is seen for the first time, raises OnTouchStart; while it is the only finger
 * down, movement past the threshold raises OnSwipeStart once and then OnSwipe on every move. With
 * exactly two fingers down, the change in their distance is raised through OnPinch. A finger's
 * state goes when it ends, and all state goes when no finger is down.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// Touch gestures read from UnityEngine.Input once a frame (ApplicationMgr calls Update):
    /// touch start, swipe start and swipe for a finger that has moved past the threshold, and a
    /// two-finger pinch.
    /// </summary>
    public static class TouchInput
    {
        public enum SwipeType
        {
            None,
            Left,
            Right,
            Up,
            Down,
        }

        public delegate void TouchStartHandler(int fingerIndex, Vector2 position);

        public delegate void SwipeHandler(int fingerIndex, Vector2 startPosition, Vector2 position, SwipeType swipe,
            float swipeLength, Vector2 swipeVector);

        public delegate void PinchHandler(float deltaPinch);

        public static event TouchStartHandler OnTouchStart;

        public static event SwipeHandler OnSwipeStart;

        public static event SwipeHandler OnSwipe;

        public static event PinchHandler OnPinch;

        /// <summary>
        /// Pixels a finger must travel from its start before it counts as a swipe.
        /// </summary>
        private const float SWIPE_THRESHOLD = 10f;

        private class FingerInfo
        {
            public Vector2 m_startPosition;
            public Vector2 m_lastPosition;
            public bool m_swiping;
        }

        private static Dictionary<int, FingerInfo> s_fingers = new Dictionary<int, FingerInfo>();

        /// <summary>
        /// -1 means there is no distance from the previous frame, so the first frame with two
        /// fingers only stores a baseline.
        /// </summary>
        private static float s_lastPinchDistance = -1f;

        public static void Update()
        {
            int count = Input.touchCount;
            for (int i = 0; i < count; i++)
            {
                Touch touch = Input.GetTouch(i);
                FingerInfo info;
                s_fingers.TryGetValue(touch.fingerId, out info);
                // A finger missing from the table, for example one whose Began frame was not seen,
                // is treated as new.
                if (touch.phase == TouchPhase.Began || info == null)
                {
                    info = new FingerInfo { m_startPosition = touch.position, m_lastPosition = touch.position };
                    s_fingers[touch.fingerId] = info;
                    if (OnTouchStart != null)
                    {
                        OnTouchStart(touch.fingerId, touch.position);
                    }
                }
                else if (touch.phase == TouchPhase.Moved && count == 1)
                {
                    Vector2 total = touch.position - info.m_startPosition;
                    Vector2 delta = touch.position - info.m_lastPosition;
                    info.m_lastPosition = touch.position;
                    // Start (100,100) and now (106,108) give a total length of 10, which reaches
                    // the threshold; GetSwipeType((6,8)) returns Up.
                    if (!info.m_swiping && total.magnitude >= SWIPE_THRESHOLD)
                    {
                        info.m_swiping = true;
                        if (OnSwipeStart != null)
                        {
                            OnSwipeStart(touch.fingerId, info.m_startPosition, touch.position, GetSwipeType(total), total.magnitude, delta);
                        }
                    }
                    // On the frame the swipe starts, OnSwipe fires right after OnSwipeStart; the
                    // last argument is the move since the previous frame, not the total.
                    if (info.m_swiping && OnSwipe != null)
                    {
                        OnSwipe(touch.fingerId, info.m_startPosition, touch.position, GetSwipeType(total), total.magnitude, delta);
                    }
                }
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                {
                    s_fingers.Remove(touch.fingerId);
                }
            }

            if (count == 2)
            {
                float distance = Vector2.Distance(Input.GetTouch(0).position, Input.GetTouch(1).position);
                if (s_lastPinchDistance >= 0f && OnPinch != null && distance != s_lastPinchDistance)
                {
                    // Positive when the fingers spread: 200 pixels last frame and 230 now gives
                    // +30.
                    OnPinch(distance - s_lastPinchDistance);
                }
                s_lastPinchDistance = distance;
            }
            else
            {
                s_lastPinchDistance = -1f;
            }

            if (count == 0)
            {
                s_fingers.Clear();
            }
        }

        private static SwipeType GetSwipeType(Vector2 v)
        {
            if (v == Vector2.zero)
            {
                return SwipeType.None;
            }
            // Ties go horizontal, so (5,-5) is Right; screen y grows upward, so a positive y is
            // Up.
            if (Mathf.Abs(v.x) >= Mathf.Abs(v.y))
            {
                return v.x < 0 ? SwipeType.Left : SwipeType.Right;
            }
            return v.y < 0 ? SwipeType.Down : SwipeType.Up;
        }
    }
}
