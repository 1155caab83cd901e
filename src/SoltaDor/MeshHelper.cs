using System;
using System.Collections.Generic;
using System.Linq;
#if UNITY_5_2_4
using UnityEngine.UI;
#endif
using UnityEngine;

namespace SoltaDor
{
    public class MeshHelper : Singleton<MeshHelper>
    {
        private const int DEFAULT_SEGMENTS = 50;
        private const float TOLERANCE = 0.001f;
        private const float MIN_LINE = 1.0f;
        private const float PX_PER_UNIT = 100f;

        private const string MARK_BUNDLE_NAME = "effect.bundle";
        private const string MARK_CIRCLE = "SkillAreaCircle";
        private const string MARK_SECTOR = "SkillAreaSector";
        private const string MARK_RECT = "SkillAreaRect";
        private const string MARK_RECT_LITE = "SkillAreaRectLite";

        private readonly Dictionary<string, Mesh> m_meshCache = new Dictionary<string, Mesh>();

        public static void PreloadMark()
        {
            GameObjectLoader.Preload(MARK_BUNDLE_NAME, MARK_CIRCLE);
            GameObjectLoader.Preload(MARK_BUNDLE_NAME, MARK_SECTOR);
            GameObjectLoader.Preload(MARK_BUNDLE_NAME, MARK_RECT);
            GameObjectLoader.Preload(MARK_BUNDLE_NAME, MARK_RECT_LITE);
        }

        public SkillAreaMarkBase CreateMark(UnitSkill unitSkill,int scopeType,int[] scopeParam, bool isEnemy)
        {
            if (unitSkill == null)
            {
                return null;
            }
            MarkStyleType markStyleType = MarkStyleType.WeaponFire;
            var skillType = (SkillType)unitSkill.CfgSkill.type;
            switch(skillType)
            {
                case SkillType.Weapon:
                case SkillType.ShiftSkill:
                    {
                        var player = unitSkill.Caster as PlayerObject;
                        if (player != null)
                        {
                            markStyleType = (MarkStyleType)(player.WeaponAttributeType-1);
                        }
                        break;
                    }
                case SkillType.GodSkill:
                case SkillType.GodInterruptSkill:
                    {
                        markStyleType = MarkStyleType.GodSkill;
                        break;
                    }
                case SkillType.Ancient:
                    {
                        markStyleType = MarkStyleType.Ancient;
                        break;
                    }
                case SkillType.MonsterSkill:
                    {
                        markStyleType = MarkStyleType.Enemy_skill_small;
                        break;
                    }
                case SkillType.MonsterSpecial:
                    {
                        markStyleType = MarkStyleType.Enemy_skill_middle;
                        break;
                    }
                case SkillType.MonsterSuper:
                    {
                        markStyleType = MarkStyleType.Enemy_skill_big;
                        break;
                    }
            }

            // 创建标记
            SkillAreaMarkBase skillAreaMark = null;
            var skillData = unitSkill.GetSkillData();
            switch (skillData.OperateType)
            {
                //nearest_target
                case SkillOperateType.NearestTarget:
                case SkillOperateType.DragDir:
                    {
                        // 选择技能标记
                        string assetName;
                        SkillAreaMarkType markType;
                        int[] markParam;
                        var scopeTypeOp = (SkillScopeType)scopeType;
                        switch(scopeTypeOp)
                        {
                            case SkillScopeType.None:
                            case SkillScopeType.Single:
                                {
                                    return null;
                                }
                            case SkillScopeType.Circle:
                                {
                                    var radius = scopeParam.ElementAtOrDefault(0);
                                    var innerRadius = scopeParam.ElementAtOrDefault(1);
                                    assetName = MARK_SECTOR;
                                    markType = SkillAreaMarkType.Sector;
                                    markParam = new int[] { radius, 360, innerRadius };
                                    break;
                                }
                            case SkillScopeType.Sector:
                                {
                                    assetName = MARK_SECTOR;
                                    markType = SkillAreaMarkType.Sector;
                                    markParam = scopeParam;
                                    break;
                                }
                            case SkillScopeType.Rect:
                                {
                                    if (isEnemy)
                                    {
                                        assetName = MARK_RECT_LITE;
                                        markType = SkillAreaMarkType.RectLite;
                                    }
                                    else
                                    {
                                        assetName = MARK_RECT;
                                        markType = SkillAreaMarkType.Rect;
                                    }
                                    markParam = scopeParam;
                                    break;
                                }
                            default:
                                return null;
                        }

                        // 创建选择技能对象
                        var gameObject = GameObjectLoader.Load(MARK_BUNDLE_NAME, assetName, GameObjectLoader.ObjectCategory.SkillArea);
                        skillAreaMark = gameObject.GetComponent<SkillAreaMarkBase>();
                        skillAreaMark.InitMark(markType, markStyleType, markParam);
                    }
                    break;
                case SkillOperateType.DragPos:
                    {
                        // 创建拖动标记
                        var gameObject = GameObjectLoader.Load(MARK_BUNDLE_NAME, MARK_CIRCLE, GameObjectLoader.ObjectCategory.SkillArea);
                        skillAreaMark = gameObject.GetComponent<SkillAreaMarkBase>();
                        skillAreaMark.InitMark(SkillAreaMarkType.DragCircle,markStyleType, scopeParam);
                    }
                    break;
            }
            return skillAreaMark;
        }

        public void DestroyMark(GameObject go)
        {
            GameObjectLoader.Destroy(go);
        }

        public Mesh CreateCircleMesh(int radius, int innerRadius, int segments = DEFAULT_SEGMENTS)
        {
            return CreateSectorMesh(radius, innerRadius, 360, segments);
        }

        public Mesh CreateSectorMesh(int radius, int innerRadius, int angleDegree, int segments = DEFAULT_SEGMENTS)
        {
            radius = Mathf.Max(radius, 1);
            innerRadius = Mathf.Clamp(innerRadius, 0, radius - 1);
            angleDegree = Mathf.Clamp(angleDegree, 0, 360);
            segments = GetSectorSegments(radius, angleDegree, segments);
            var hashCode = string.Format("SECTOR_{0}_{1}_{2}_{3}", radius,innerRadius,angleDegree,segments);
            Mesh mesh;
            if (!m_meshCache.TryGetValue(hashCode, out mesh))
            {
                mesh = CreateNewSectorMesh(radius / PX_PER_UNIT, innerRadius / PX_PER_UNIT, angleDegree, segments);
                m_meshCache.Add(hashCode, mesh);
            }
            return mesh;
        }

        public Mesh CreateSectorSideMesh(int radius, int innerRadius, Sprite sprite)
        {
            if (radius <= 0)
            {
                radius = 1;
            }
            if (innerRadius < 0)
            {
                innerRadius = 0;
            }
            var hashCode = string.Format("SIDE_{0}_{1}_{2}", radius, innerRadius, sprite.name);
            Mesh mesh;
            if (!m_meshCache.TryGetValue(hashCode, out mesh))
            {
                mesh = CreateNewSectorSideMesh(radius / PX_PER_UNIT, innerRadius / PX_PER_UNIT,sprite);
                m_meshCache.Add(hashCode, mesh);
            }
            return mesh;
        }

        public Mesh CreateRectMesh(int width, int height, Vector2 pivot)
        {
            if (width <= 0)
            {
                width = 1;
            }
            if (height <= 0)
            {
                height = 1;
            }
            var hashCode = string.Format("RECT_{0}_{1}_{2}", width, height, pivot);
            Mesh mesh;
            if (!m_meshCache.TryGetValue(hashCode, out mesh))
            {
                mesh = CreateNewRectMesh(width / PX_PER_UNIT, height / PX_PER_UNIT, pivot);
                m_meshCache.Add(hashCode, mesh);
            }
            return mesh;
        }

        public Mesh CreateTruncateRectMesh(float width,float height,Sprite sprite,Vector2 pivot)
        {
            if(width <= 0f)
            {
                width = 1.0f;
            }
            if(height <= 0f)
            {
                height = 1.0f;
            }
            var hashCode = string.Format("TRUNC_RECT_{0}_{1}_{2}_{3}_{4}", width, height, sprite.name, pivot.x, pivot.y);
            Mesh mesh;
            if(m_meshCache.TryGetValue(hashCode,out mesh))
            {
                return mesh;
            }
            width = width / PX_PER_UNIT;
            height = height / PX_PER_UNIT;
            float rectWidth = sprite.rect.width/PX_PER_UNIT,rectHeight = sprite.rect.height/PX_PER_UNIT;
            // 顶点
            float left = width < rectWidth ? width / 2f : rectWidth / 2f;
            float right = left * -1;
            float bottom = height < rectHeight ? 0 : height - rectHeight;
            float top = height < rectHeight ? height : bottom + rectHeight;
            var vertex = new Vector3[]
            {
                new Vector3(right,0,bottom),
                new Vector3(right,0,top),
                new Vector3(left,0,top),
                new Vector3(left,0,bottom),
            };
            // 三角形
            var triangle = new int[]
            {
                0,1,2,
                0,2,3,
            };
            // uv
            float u1, u2, v1, v2;
            if (width >= rectWidth)
            {
                u1 = 0;
                u2 = 1;
            }
            else if (Math.Abs(pivot.x) < TOLERANCE)
            {
                u1 = 0;
                u2 = width / rectWidth;
            }
            else if (Math.Abs(pivot.x - 1) < TOLERANCE)
            {
                u1 = 1 - width / rectWidth;
                u2 = 1;
            }
            else
            {
                u1 = 0.5f - width / rectWidth * 0.5f;
                u2 = 0.5f + width / rectWidth * 0.5f;
            }
            if (height >= rectHeight)
            {
                v1 = 0;
                v2 = 1;
            }
            else if (Math.Abs(pivot.y) < TOLERANCE)
            {
                v1 = 0;
                v2 = height / rectHeight;
            }
            else if (Math.Abs(pivot.y - 1) < TOLERANCE)
            {
                v1 = 1 - height / rectHeight;
                v2 = 1;
            }
            else
            {
                v1 = 0.5f - height / rectHeight * 0.5f;
                v2 = 0.5f + height / rectHeight * 0.5f;
            }
            var uv = new Vector2[]
            {
                new Vector2(u1,v1),
                new Vector2(u1,v2),
                new Vector2(u2,v2),
                new Vector2(u2,v1),
            };
            mesh = new Mesh();
            mesh.vertices = vertex;
            mesh.triangles = triangle;
            mesh.uv = uv;
            m_meshCache.Add(hashCode,mesh);
            return mesh;
        }

        public Mesh CreateSlicedRectMesh(int width, int height,Sprite sprite,bool tiled = false)
        {
            var hashCode = string.Format("SLICED_{0}_{1}_{2}_{3}", width, height,tiled, sprite.name);
            Mesh mesh;
            if (!m_meshCache.TryGetValue(hashCode, out mesh))
            {
                mesh = CreateNewSlicedRectMesh(width / PX_PER_UNIT, height / PX_PER_UNIT, sprite,tiled);
                m_meshCache.Add(hashCode, mesh);
            }
            return mesh;
        }

        public Mesh CreateTiledRectMesh(int width, int height, Sprite sprite)
        {
            var hashCode = string.Format("TILED_RECT_{0}_{1}_{2}", width, height, sprite.name);
            Mesh mesh;
            if (!m_meshCache.TryGetValue(hashCode, out mesh))
            {
                mesh = CreateNewTieldRectMesh(width / PX_PER_UNIT, height / PX_PER_UNIT, sprite);
                m_meshCache.Add(hashCode, mesh);
            }
            return mesh;
        }

        #region 创建实现
        private Mesh CreateNewSectorMesh(float radius,float innerRadius, int angleDegree,int segments)
        {
            // 顶点
            int count = (segments + 1) * 2;
            var vertices = new Vector3[count];
            vertices[0] = Vector3.zero;
            float angleRadian = Mathf.Deg2Rad * angleDegree;
            float angleStart = angleRadian / 2f + Mathf.PI / 2f;
            float interval = angleRadian / segments;
            for (int i = 0; i < count; i += 2)
            {
                float cos = Mathf.Cos(angleStart);
                float sin = Mathf.Sin(angleStart);
                vertices[i] = new Vector3(cos, 0, sin) * innerRadius;
                vertices[i + 1] = new Vector3(cos, 0, sin) * radius;
                angleStart -= interval;
            }

            // 顶点索引
            int triangeCount = segments * 6;
            var triangles = new int[triangeCount];
            int j = 0;
            for (int i = 0; i < triangeCount; i += 6,j += 2)
            {
                triangles[i] = j;
                triangles[i + 1] = j + 1;
                triangles[i + 2] = j + 3;
                triangles[i + 3] = j + 3;
                triangles[i + 4] = j + 2;
                triangles[i + 5] = j;
            }

            // uv
            var uv = new Vector2[count];
            for (int i = 0; i < count; i++)
            {
                uv[i] = new Vector2(vertices[i].x / radius  / 2f + 0.5f, vertices[i].z / radius  / 2f + 0.5f);
            }

            var mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.triangles = triangles;
            mesh.uv = uv;
            return mesh;
        }

        private Mesh CreateNewRectMesh(float width, float height, Vector2 pivot)
        {
            // 顶点
            var vertex = new Vector3[]
            {
                new Vector3(width * (pivot.x - 1), 0, height * (pivot.y - 1)),
                new Vector3(width * (pivot.x - 1), 0, height * pivot.y),
                new Vector3(width * pivot.x, 0, height * pivot.y),
                new Vector3(width * pivot.x, 0, height * (pivot.y - 1))
            };

            // 三角形
            var triangle = new int[]
            {
                0,1,2,
                0,2,3,
            };
             // uv
            var uv = new Vector2[]
            {
                Vector2.zero,
                Vector2.up,
                Vector2.one,
                Vector2.right,
            };

             var mesh = new Mesh();
             mesh.vertices = vertex;
             mesh.triangles = triangle;
             mesh.uv = uv;
             return mesh;
        }

        private Mesh CreateNewSectorSideMesh(float radius, float innerRadius, Sprite sprite)
        {
            float u1 = sprite.rect.width / PX_PER_UNIT;
            float v2 = sprite.rect.height / PX_PER_UNIT;
            // 顶点
            var vertex = new Vector3[]
            {
                new Vector3(-u1,0,innerRadius),
                new Vector3(-u1,0,radius),
                new Vector3(0,0,radius),
                new Vector3(0,0,innerRadius),
            };
            // 三角形
            var triangle = new int[]
            {
                0,1,2,
                0,2,3,
            };
            // uv
            var uv = new Vector2[]
            {
                new Vector2(0,0),
                new Vector2(0,(radius - innerRadius) / v2),
                new Vector2(1,(radius - innerRadius) / v2),
                new Vector2(1,0),
            };
            var mesh = new Mesh();
            mesh.vertices = vertex;
            mesh.triangles = triangle;
            mesh.uv = uv;
            return mesh;
        }

        private Mesh CreateNewSlicedRectMesh(float width,float height,Sprite sprite,bool tield)
        {
            if(tield)
            {
                return CreateNewTieldSlicingRectMesh(width, height, sprite);
            }

            float u1 = sprite.border.x / PX_PER_UNIT,
                v1 = sprite.border.y / PX_PER_UNIT,
                u2 = sprite.border.z / PX_PER_UNIT,
                v2 = sprite.border.w / PX_PER_UNIT;
            float rectWidth = sprite.rect.width / PX_PER_UNIT,
                rectHeight = sprite.rect.height / PX_PER_UNIT;
            float left = width / 2,
                u3 = u1 / rectWidth,
                u4 = (rectWidth - u2) / rectWidth,
                v3 = v1 / rectHeight,
                v4 = (rectHeight - v2) / rectHeight;


            // 顶点放入到列表中
            var verticesCount = 16;
            var vertices = new List<Vector3>(verticesCount);
            vertices.Add(new Vector3(-left, 0f, 0f));
            vertices.Add(new Vector3(-left, 0f, v1));
            vertices.Add(new Vector3(-left, 0f, height - v2));
            vertices.Add(new Vector3(-left, 0f, height));
            vertices.Add(new Vector3(-left + u1, 0f, 0f));
            vertices.Add(new Vector3(-left + u1, 0f, v1));
            vertices.Add(new Vector3(-left + u1, 0f, height - v2));
            vertices.Add(new Vector3(-left + u1, 0f, height));
            vertices.Add(new Vector3(left - u2, 0f, 0f));
            vertices.Add(new Vector3(left - u2, 0f, v1));
            vertices.Add(new Vector3(left - u2, 0f, height - v2));
            vertices.Add(new Vector3(left - u2, 0f, height));
            vertices.Add(new Vector3(left, 0f, 0f));
            vertices.Add(new Vector3(left, 0f, v1));
            vertices.Add(new Vector3(left, 0f, height - v2));
            vertices.Add(new Vector3(left, 0f, height));

            // 三角形放入到列表中
            var triangles = new List<int>();
            triangles.Add(0); triangles.Add(1); triangles.Add(5);
            triangles.Add(0); triangles.Add(5); triangles.Add(4);

            triangles.Add(1); triangles.Add(2); triangles.Add(6);
            triangles.Add(1); triangles.Add(6); triangles.Add(5);

            triangles.Add(2); triangles.Add(3); triangles.Add(7);
            triangles.Add(2); triangles.Add(7); triangles.Add(6);

            triangles.Add(4); triangles.Add(5); triangles.Add(9);
            triangles.Add(4); triangles.Add(9); triangles.Add(8);

            triangles.Add(5); triangles.Add(6); triangles.Add(10);
            triangles.Add(5); triangles.Add(10); triangles.Add(9);

            triangles.Add(6); triangles.Add(7); triangles.Add(11);
            triangles.Add(6); triangles.Add(11); triangles.Add(10);

            triangles.Add(8); triangles.Add(9); triangles.Add(13);
            triangles.Add(8); triangles.Add(13); triangles.Add(12);

            triangles.Add(9); triangles.Add(10); triangles.Add(14);
            triangles.Add(9); triangles.Add(14); triangles.Add(13);

            triangles.Add(10); triangles.Add(11); triangles.Add(15);
            triangles.Add(10); triangles.Add(15); triangles.Add(14);

            // uv 放入列表中
            var uv = new List<Vector2>();
            uv.Add(new Vector2(0f, 0f));
            uv.Add(new Vector2(0f, v3));
            uv.Add(new Vector2(0f, v4));
            uv.Add(new Vector2(0f, 1f));

            uv.Add(new Vector2(u3, 0f));
            uv.Add(new Vector2(u3, v3));
            uv.Add(new Vector2(u3, v4));
            uv.Add(new Vector2(u3, 1f));

            uv.Add(new Vector2(u4, 0f));
            uv.Add(new Vector2(u4, v3));
            uv.Add(new Vector2(u4, v4));
            uv.Add(new Vector2(u4, 1f));

            uv.Add(new Vector2(1f, 0f));
            uv.Add(new Vector2(1f, v3));
            uv.Add(new Vector2(1f, v4));
            uv.Add(new Vector2(1f, 1f));

            var mesh = new Mesh();
            mesh.vertices = vertices.ToArray();
            mesh.triangles = triangles.ToArray();
            mesh.uv = uv.ToArray();
            return mesh;
        }

        private Mesh CreateNewTieldSlicingRectMesh(float width,float height,Sprite sprite)
        {
            float u1 = sprite.border.x / PX_PER_UNIT,
                v1 = sprite.border.y / PX_PER_UNIT,
                u2 = sprite.border.z / PX_PER_UNIT,
                v2 = sprite.border.w / PX_PER_UNIT;
            float rectWidth = sprite.rect.width / PX_PER_UNIT,
                rectHeight = sprite.rect.height / PX_PER_UNIT;
            float left = width / 2;
            float middleWidth = rectWidth - u1 - u2;
            float middleHeight = rectHeight - v2 - v1;
            var vertices = new List<Vector3>();
            var triangles = new List<int>();
            var uv = new List<Vector2>();
            // 中间填充平铺
            var columnCount = width <= (u1 + u2) ? 2 : Mathf.CeilToInt((width - u1 - u2) / middleWidth) + 2;
            var rowCount = height <= (v1 + v2) ? 2 : Mathf.CeilToInt((height - v2 - v1) / middleHeight) + 2;
            int startIndex = 0;
            for (int i = 0; i < columnCount; ++i)
            {
                float left_x, right_x, u1_x, u2_x;
                if (i == 0)
                {
                    left_x = -left; right_x = -left + u1; u1_x = 0; u2_x = u1/rectWidth;
                }
                else if (i == columnCount - 1)
                {
                    left_x = left - u2; right_x = left; u1_x = (rectWidth - u2) / rectWidth; u2_x = 1;
                }
                else if(i == columnCount - 2)
                {
                    var offsetX = (width - u1 - u2) % middleWidth;
                    if (Math.Abs(offsetX) < TOLERANCE)
                    {
                        offsetX = middleWidth;
                    }
                    left_x = u1 + (i - 1) * middleWidth - left;
                    right_x = left_x + offsetX;
                    u1_x = u1 / rectWidth;
                    u2_x = (u1 + offsetX) / rectWidth;
                }
                else
                {
                    left_x = u1 + (i - 1) * middleWidth - left;
                    right_x = left_x + middleWidth;
                    u1_x = u1 / rectWidth;
                    u2_x = (rectWidth - u2) / rectWidth;
                }

                for(int j = 0; j < rowCount; ++j)
                {
                    float bottom_y, top_y, v1_y, v2_y;
                    if (j == 0)
                    {
                        bottom_y = 0; top_y = v1; v1_y = 0; v2_y = v1 / rectHeight;
                    }
                    else if (j == rowCount - 1)
                    {
                        bottom_y = height - v2; top_y = height;v1_y = (rectHeight - v2) / rectHeight; v2_y = 1;
                    }
                    else if(j == rowCount - 2)
                    {
                        var offsetY = (height - v1 - v2) % middleHeight;
                        if (Math.Abs(offsetY) < TOLERANCE)
                        {
                            offsetY = middleHeight;
                        }
                        bottom_y = v1 + (j - 1) * middleHeight;
                        top_y = bottom_y + offsetY;
                        v1_y = v1 / rectHeight;
                        v2_y = (v1 + offsetY) / rectHeight;
                    }
                    else
                    {
                        bottom_y = v1 + (j - 1) * middleHeight;
                        top_y = bottom_y + middleHeight;
                        v1_y = v1 / rectHeight;
                        v2_y = (rectHeight - v2) / rectHeight;
                    }
                    // 顶点
                    vertices.Add(new Vector3(left_x,0,bottom_y));
                    vertices.Add(new Vector3(left_x, 0, top_y));
                    vertices.Add(new Vector3(right_x, 0, top_y));
                    vertices.Add(new Vector3(right_x, 0, bottom_y));

                    // 三角形
                    triangles.Add(startIndex); triangles.Add(startIndex + 1); triangles.Add(startIndex + 2);
                    triangles.Add(startIndex); triangles.Add(startIndex + 2); triangles.Add(startIndex + 3);

                    // uv
                    uv.Add(new Vector2(u1_x, v1_y));
                    uv.Add(new Vector2(u1_x, v2_y));
                    uv.Add(new Vector2(u2_x, v2_y));
                    uv.Add(new Vector2(u2_x, v1_y));

                    // 一个平铺，4个点
                    startIndex += 4;
                }
            }

            var mesh = new Mesh();
            mesh.vertices = vertices.ToArray();
            mesh.triangles = triangles.ToArray();
            mesh.uv = uv.ToArray();
            return mesh;
        }

        private Mesh CreateNewTieldRectMesh(float width, float height, Sprite sprite)
        {
            return null;
        }

        #endregion

        private int GetSectorSegments(int radius, int angleDegree, int max)
        {
            float roundLength = Mathf.Deg2Rad * angleDegree * radius;
            int segLine = Mathf.CeilToInt(roundLength / MIN_LINE);
            int segAngle = Mathf.CeilToInt((float)angleDegree / 30);
            return Mathf.Clamp(segLine, segAngle, max);
        }
    }
}
