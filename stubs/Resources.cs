// Stand-in for Unity's Resources: the objects a built game finds under its Resources folders, by path,
// loaded on a later turn as Unity loads them on a later frame.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Resources
    {
        // Filled by the example and the tests, as a build places objects under Resources folders.
        public static readonly Dictionary<string, Object> Objects = new Dictionary<string, Object>();

        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            return new ResourceRequest(Load<T>(path));
        }

        private static async Task<Object> Load<T>(string path) where T : Object
        {
            await Task.Yield();
            Objects.TryGetValue(path, out var asset);
            return asset as T;
        }
    }

    public class ResourceRequest
    {
        private readonly Task<Object> _load;

        internal ResourceRequest(Task<Object> load)
        {
            _load = load;
        }

        public Object asset => _load.IsCompleted ? _load.Result : null;

        public TaskAwaiter GetAwaiter()
        {
            return ((Task)_load).GetAwaiter();
        }
    }
}
