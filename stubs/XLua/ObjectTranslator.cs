// Stand-in for XLua's ObjectTranslator: moves C# values onto and off the Lua stack.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;

namespace XLua
{
    /// <summary>
    /// Values cross as Lua values: null as nil, bool as boolean, whole numbers and enums as
    /// integers, other numbers (and structs that convert to double, like MnDouble) as numbers,
    /// strings as strings, other structs (Vector3, Color ...) as tables of their public fields, and
    /// any other object as a userdata that stands for it (the same object always gives the same
    /// userdata; the object is let go when Lua collects it). Reading back converts to the type asked
    /// for: tables become structs, arrays, lists, dictionaries or objects (fields by name), and
    /// functions become DelegateBridges or delegates that call them.
    /// </summary>
    public class ObjectTranslator
    {
        private const string ObjectMeta = "xlua_csobj";

        private readonly LuaEnv m_env;
        private readonly List<object> m_objects = new List<object>();
        private readonly Stack<int> m_free = new Stack<int>();
        private readonly Dictionary<object, int> m_reverse = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private readonly int m_cacheRef;
        // Kept in a field so the collector never frees the callback Lua holds.
        private readonly LuaFunction m_gc;

        public ObjectTranslator(LuaEnv env, IntPtr L)
        {
            m_env = env;
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            m_gc = ObjectGc;
            // The object metatable carries only __gc. Lua can hold these userdata and hand them
            // back, but cannot read fields or call methods on them. XLua's object metatables,
            // unlike these, expose the C# members.
            s.NewMetaTable(ObjectMeta);
            s.PushCFunction(m_gc);
            s.SetField(-2, "__gc");
            s.Pop(1);
            // userdata cache: object index -> userdata, weak so it never keeps a userdata alive
            s.NewTable();
            s.NewTable();
            s.PushString("v");
            s.SetField(-2, "__mode");
            s.SetMetaTable(-2);
            m_cacheRef = s.Ref(LuaRegistry.Index);
        }

        /// <summary>Objects Lua still holds (for checks).</summary>
        public int ObjectCount
        {
            get { return m_reverse.Count; }
        }

        private int ObjectGc(IntPtr L)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            int index = Marshal.ReadInt32(s.ToUserData(1));
            object o = m_objects[index];
            if (o != null)
            {
                m_reverse.Remove(o);
                m_objects[index] = null;
                m_free.Push(index);
            }
            return 0;
        }

        public void PushAny(IntPtr L, object o)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            if (o == null)
            {
                s.PushNil();
                return;
            }
            Type t = o.GetType();
            if (o is bool)
            {
                s.PushBoolean((bool)o);
            }
            else if (o is string)
            {
                s.PushString((string)o);
            }
            else if (t.IsEnum || o is int || o is long || o is short || o is byte || o is sbyte || o is ushort || o is uint || o is ulong || o is char)
            {
                // Enums reach Lua as plain integers here, unlike XLua, which pushes an enum value
                // as a userdata object.
                s.PushInteger(Convert.ToInt64(o));
            }
            else if (o is float || o is double || o is decimal)
            {
                s.PushNumber(Convert.ToDouble(o));
            }
            else if (t.IsValueType && ConversionTo(t, typeof(double)) != null)
            {
                s.PushNumber((double)ConversionTo(t, typeof(double)).Invoke(null, new[] { o }));
            }
            else if (t.IsValueType && !t.IsPrimitive)
            {
                // A struct becomes a plain table of its public fields here, unlike XLua, which
                // pushes a struct as a userdata.
                s.NewTable();
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    PushAny(L, f.GetValue(o));
                    s.SetField(-2, f.Name);
                }
            }
            else if (o is LuaBase)
            {
                ((LuaBase)o).Push(L);
            }
            else
            {
                // byte[] and delegates also land here as userdata with only __gc. XLua differs: it
                // pushes byte[] as a Lua string and gives delegates a metatable that makes them
                // callable from Lua.
                PushObject(s, o);
            }
        }

        private void PushObject(KeraLua.Lua s, object o)
        {
            int index;
            s.RawGetInteger(LuaRegistry.Index, m_cacheRef);
            if (m_reverse.TryGetValue(o, out index))
            {
                if (s.RawGetInteger(-1, index) == LuaType.UserData)
                {
                    s.Remove(-2);
                    return;
                }
                s.Pop(1);
            }
            else
            {
                index = m_free.Count > 0 ? m_free.Pop() : m_objects.Count;
                if (index == m_objects.Count)
                {
                    m_objects.Add(o);
                }
                else
                {
                    m_objects[index] = o;
                }
                m_reverse[o] = index;
            }
            Marshal.WriteInt32(s.NewUserData(4), index);
            s.SetMetaTable(ObjectMeta);
            s.PushCopy(-1);
            s.RawSetInteger(-3, index);
            s.Remove(-2);
        }

        public void Push<T>(IntPtr L, T o)
        {
            PushAny(L, o);
        }

        public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 v)
        {
            PushAny(L, v);
        }

        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v)
        {
            PushAny(L, v);
        }

        public void PushUnityEngineColor(IntPtr L, UnityEngine.Color v)
        {
            PushAny(L, v);
        }

        public void PushUnityEngineQuaternion(IntPtr L, UnityEngine.Quaternion v)
        {
            PushAny(L, v);
        }

        public void PushSoltaDorMnVector3(IntPtr L, SoltaDor.MnVector3 v)
        {
            PushAny(L, v);
        }

        public void PushSoltaDorMnDouble(IntPtr L, SoltaDor.MnDouble v)
        {
            KeraLua.Lua.FromIntPtr(L).PushNumber((double)v);
        }

        public void Get<T>(IntPtr L, int index, out T v)
        {
            object o = GetObject(L, index, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public T GetDelegate<T>(IntPtr L, int index) where T : class
        {
            return GetObject(L, index, typeof(T)) as T;
        }

        /// <summary>The value at index as type; null (or the type's default) when it cannot be.</summary>
        public object GetObject(IntPtr L, int index, Type type)
        {
            KeraLua.Lua s = KeraLua.Lua.FromIntPtr(L);
            index = s.AbsIndex(index);
            Type nullable = Nullable.GetUnderlyingType(type);
            if (nullable != null)
            {
                type = nullable;
            }
            switch (s.Type(index))
            {
                case LuaType.Boolean:
                    return s.ToBoolean(index);
                case LuaType.String:
                    string str = s.ToString(index, false);
                    return type == typeof(byte[]) ? System.Text.Encoding.UTF8.GetBytes(str) : str;
                case LuaType.Number:
                    return Number(s, index, type);
                case LuaType.UserData:
                    return IsObject(s, index) ? m_objects[Marshal.ReadInt32(s.ToUserData(index))] : null;
                case LuaType.Function:
                    return Function(s, index, type);
                case LuaType.Table:
                    return Table(L, s, index, type);
                default:
                    return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>True for a userdata made by PushObject (it carries the object metatable).</summary>
        private static bool IsObject(KeraLua.Lua s, int index)
        {
            if (!s.GetMetaTable(index))
            {
                return false;
            }
            s.GetMetaTable(ObjectMeta);
            bool ours = s.RawEqual(-1, -2);
            s.Pop(2);
            return ours;
        }

        private static object Number(KeraLua.Lua s, int index, Type type)
        {
            bool isInt = s.IsInteger(index);
            if (type == typeof(object))
            {
                return isInt ? (object)s.ToInteger(index) : s.ToNumber(index);
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, s.ToInteger(index));
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return Convert.ChangeType(isInt ? (object)s.ToInteger(index) : s.ToNumber(index), type);
            }
            MethodInfo conv = ConversionTo(typeof(double), type);
            return conv != null ? conv.Invoke(null, new object[] { s.ToNumber(index) }) : null;
        }

        private object Function(KeraLua.Lua s, int index, Type type)
        {
            s.PushCopy(index);
            var bridge = new DelegateBridge(s.Ref(LuaRegistry.Index), m_env);
            if (typeof(Delegate).IsAssignableFrom(type))
            {
                return bridge.GetDelegateByType(type);
            }
            return bridge;
        }

        private object Table(IntPtr L, KeraLua.Lua s, int index, Type type)
        {
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                int n = s.RawLen(index);
                Array arr = Array.CreateInstance(et, n);
                for (int i = 0; i < n; i++)
                {
                    s.RawGetInteger(index, i + 1);
                    arr.SetValue(GetObject(L, -1, et), i);
                    s.Pop(1);
                }
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = type.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(type);
                int n = s.RawLen(index);
                for (int i = 0; i < n; i++)
                {
                    s.RawGetInteger(index, i + 1);
                    list.Add(GetObject(L, -1, et));
                    s.Pop(1);
                }
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                Type[] kv = type.GetGenericArguments();
                var dict = (IDictionary)Activator.CreateInstance(type);
                s.PushNil();
                while (s.Next(index))
                {
                    dict[GetObject(L, -2, kv[0])] = GetObject(L, -1, kv[1]);
                    s.Pop(1);
                }
                return dict;
            }
            if (type == typeof(object) || type.IsAbstract || type.IsInterface || type == typeof(string))
            {
                return null;
            }
            // A struct or plain class: public fields filled by name.
            object o = Activator.CreateInstance(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (s.GetField(index, f.Name) != LuaType.Nil)
                {
                    f.SetValue(o, GetObject(L, -1, f.FieldType));
                }
                s.Pop(1);
            }
            return o;
        }

        /// <summary>A user-defined implicit or explicit conversion from one type to another.</summary>
        private static MethodInfo ConversionTo(Type from, Type to)
        {
            Type owner = from.IsPrimitive ? to : from;
            foreach (MethodInfo m in owner.GetMethods(BindingFlags.Public | BindingFlags.Static))
            {
                if ((m.Name == "op_Implicit" || m.Name == "op_Explicit") && m.ReturnType == to && m.GetParameters()[0].ParameterType == from)
                {
                    return m;
                }
            }
            return null;
        }
    }
}
