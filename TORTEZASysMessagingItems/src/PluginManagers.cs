using System;
using System.IO;
using System.Reflection;

namespace TORTEZA.ReaderManager
{
    /// <summary>
    /// Loads a reader plug-in: the assembly by path (or by name) and the named class with the given
    /// constructor arguments.
    /// </summary>
    public class ReaderManager
    {
        public object GetReader(string p_strDll, string p_strClassName, object[] p_args)
        {
            return PluginLoader.Create(p_strDll, p_strClassName, p_args);
        }
    }

    internal static class PluginLoader
    {
        private static string s_strPluginFolder;

        static PluginLoader()
        {
            // A plug-in's own dependencies lie beside it.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                string path = s_strPluginFolder == null ? null : Path.Combine(s_strPluginFolder, new AssemblyName(e.Name).Name + ".dll");
                return path != null && File.Exists(path) ? Assembly.LoadFrom(path) : null;
            };
        }

        internal static object Create(string p_strDll, string p_strClassName, object[] p_args)
        {
            if (File.Exists(p_strDll))
                s_strPluginFolder = Path.GetDirectoryName(Path.GetFullPath(p_strDll));
            Assembly assembly = File.Exists(p_strDll) ? Assembly.LoadFrom(p_strDll)
                : Assembly.Load(p_strDll.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) ? Path.GetFileNameWithoutExtension(p_strDll) : p_strDll);
            return Activator.CreateInstance(assembly.GetType(p_strClassName, true), p_args);
        }
    }
}

namespace TORTEZA.WriterManager
{
    /// <summary>
    /// Loads a writer plug-in the same way ReaderManager loads readers.
    /// </summary>
    public class WriterManager
    {
        public object GetWriter(string p_strDll, string p_strClassName, object[] p_args)
        {
            return TORTEZA.ReaderManager.PluginLoader.Create(p_strDll, p_strClassName, p_args);
        }
    }
}
