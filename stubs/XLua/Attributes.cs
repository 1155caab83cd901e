// Stand-in for XLua's code-generation attributes (read by XLua's generator; nothing at run time).
using System;

namespace XLua
{
    /// <summary>The class's methods can be replaced by Lua functions (DelegateBridges in its hotfix fields).</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class HotfixAttribute : Attribute
    {
    }

    /// <summary>No Lua wrapper is generated for this member.</summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Constructor)]
    public class DoNotGenAttribute : Attribute
    {
    }

    /// <summary>This member is not reachable from Lua.</summary>
    public class DoNotToLuaAttribute : Attribute
    {
    }
}
