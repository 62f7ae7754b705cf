using System.Reflection;

namespace RalteVik.Tests
{
    /// <summary>
    /// Reaches the program's private fields and methods, as its own handlers do.
    /// </summary>
    internal static class Reflect
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        internal static T Get<T>(object p_obj, string p_name)
        {
            return (T)p_obj.GetType().GetField(p_name, All).GetValue(p_obj);
        }

        internal static object Call(object p_obj, string p_name, params object[] p_args)
        {
            return p_obj.GetType().GetMethod(p_name, All).Invoke(p_obj, p_args);
        }
    }
}
