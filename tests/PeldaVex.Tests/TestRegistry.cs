using System;
using System.Collections;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PeldaVex.Tests
{
    /// <summary>
    /// Gives each test an empty registry and LocalAppData in a temporary folder. Mono reads HOME once
    /// at start-up, so this process's registry is moved through Mono's own KeyHandler fields; the
    /// programs it starts get HOME, MONO_REGISTRY_PATH and localappdata.
    /// </summary>
    public abstract class TestRegistry : IDisposable
    {
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "PeldaVex.Tests", Guid.NewGuid().ToString("N"));

        protected TestRegistry()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("HOME", Folder);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "machine"));
            Environment.SetEnvironmentVariable("localappdata", Path.Combine(Folder, "local"));
            Type handler = typeof(Registry).Assembly.GetType("Microsoft.Win32.KeyHandler");
            Func<string, FieldInfo> field = name => handler.GetField(name, BindingFlags.Static | BindingFlags.NonPublic);
            field("user_store").SetValue(null, Path.Combine(Folder, ".mono", "registry"));
            field("machine_store").SetValue(null, Path.Combine(Folder, "machine"));
            ((Hashtable)field("key_to_handler").GetValue(null)).Clear();
            ((Hashtable)field("dir_to_handler").GetValue(null)).Clear();
        }

        protected static void Write(string subKey, string name, string value)
        {
            RegistryHelper.WriteValue(Registry.CurrentUser, subKey, name, value);
        }

        public virtual void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
