// Stand-in for Unity's UnityEngine.Resources (Unity can't run here). Assets are read from the files
// under "Resources/" in the working directory: images (PNG, JPG) as Texture2D or Sprite, WAV files
// as AudioClip, text files as TextAsset; prefabs and other assets that have no file here
// (GameObjects, Materials) are those the host registers with Register. Paths are relative to
// Resources/, without extension; as in Unity, only '/' separates folders (a path with '\' finds
// nothing), and names match case-insensitively.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] s_ImageExtensions = { ".png", ".jpg", ".jpeg" };
        private static readonly string[] s_AudioExtensions = { ".wav" };
        private static readonly string[] s_TextExtensions = { ".txt", ".xml", ".json", ".bytes", ".csv", ".html", ".htm", ".yaml", ".fnt" };

        private static readonly Dictionary<string, Object> s_Registered = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        // Assets loaded from files, by full file path and kind, so that every load returns the same object.
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);

        // The host's registry: asset is what Load<T>(path) returns, and LoadAll<T> of its folder includes it.
        public static void Register(string path, Object asset)
        {
            s_Registered[Normalize(path)] = asset;
        }

        // Forgets registered and loaded assets (for a fresh start of the engine).
        internal static void Reset()
        {
            s_Registered.Clear();
            s_Loaded.Clear();
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = Normalize(path);
            Object registered;
            if (s_Registered.TryGetValue(key, out registered) && systemTypeInstance.IsInstanceOfType(registered))
            {
                return registered;
            }
            int slash = key.LastIndexOf('/');
            string folder = FindDirectory(slash < 0 ? string.Empty : key.Substring(0, slash));
            if (folder == null)
            {
                return null;
            }
            string name = key.Substring(slash + 1);
            foreach (string file in Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(file), name, StringComparison.OrdinalIgnoreCase))
                {
                    Object asset = LoadFile(file, systemTypeInstance);
                    if (asset != null)
                    {
                        return asset;
                    }
                }
            }
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return LoadAll(path, typeof(T)).Cast<T>().ToArray();
        }

        public static Object[] LoadAll(string path)
        {
            return LoadAll(path, typeof(Object));
        }

        // Every asset of the type in the folder and its subfolders (or the one asset that path names).
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string key = Normalize(path);
            var result = new List<Object>();
            string folder = FindDirectory(key);
            if (folder != null)
            {
                foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    Object asset = LoadFile(file, systemTypeInstance);
                    if (asset != null)
                    {
                        result.Add(asset);
                    }
                }
            }
            else
            {
                Object single = Load(key, systemTypeInstance);
                if (single != null)
                {
                    return new[] { single };
                }
            }
            string prefix = key.Length == 0 ? string.Empty : key + "/";
            foreach (var pair in s_Registered.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                if (pair.Key.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) && systemTypeInstance.IsInstanceOfType(pair.Value))
                {
                    result.Add(pair.Value);
                }
            }
            return result.ToArray();
        }

        private static string Normalize(string path)
        {
            return (path ?? string.Empty).Trim('/');
        }

        // The folder under Resources/ named by a relative path, matching each part case-insensitively.
        private static string FindDirectory(string relative)
        {
            string dir = Path.Combine(Directory.GetCurrentDirectory(), "Resources");
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (string part in relative.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string next = Path.Combine(dir, part);
                if (!Directory.Exists(next))
                {
                    next = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), part, StringComparison.OrdinalIgnoreCase));
                    if (next == null)
                    {
                        return null;
                    }
                }
                dir = next;
            }
            return dir;
        }

        // The asset of the wanted type that a file holds, or null when it holds none.
        private static Object LoadFile(string file, Type type)
        {
            string extension = Path.GetExtension(file).ToLowerInvariant();
            if (s_ImageExtensions.Contains(extension))
            {
                if (type.IsAssignableFrom(typeof(Texture2D)))
                {
                    return Cached(file, "Texture2D", () => LoadTexture(file));
                }
                if (type == typeof(Sprite))
                {
                    return Cached(file, "Sprite", () =>
                    {
                        Texture2D texture = (Texture2D)LoadFile(file, typeof(Texture2D));
                        Sprite sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                        sprite.name = texture.name;
                        return sprite;
                    });
                }
            }
            else if (s_AudioExtensions.Contains(extension))
            {
                if (type.IsAssignableFrom(typeof(AudioClip)))
                {
                    return Cached(file, "AudioClip", () => AudioClip.FromWav(Path.GetFileNameWithoutExtension(file), File.ReadAllBytes(file)));
                }
            }
            else if (s_TextExtensions.Contains(extension))
            {
                if (type.IsAssignableFrom(typeof(TextAsset)))
                {
                    return Cached(file, "TextAsset", () =>
                    {
                        TextAsset text = new TextAsset(File.ReadAllBytes(file));
                        text.name = Path.GetFileNameWithoutExtension(file);
                        return text;
                    });
                }
            }
            return null;
        }

        private static Texture2D LoadTexture(string file)
        {
            Texture2D texture = new Texture2D(2, 2);
            if (!texture.LoadImage(File.ReadAllBytes(file)))
            {
                throw new InvalidDataException("Resources: not an image: " + file);
            }
            texture.name = Path.GetFileNameWithoutExtension(file);
            return texture;
        }

        private static Object Cached(string file, string kind, Func<Object> load)
        {
            string key = kind + "|" + file;
            Object asset;
            if (!s_Loaded.TryGetValue(key, out asset))
            {
                asset = load();
                s_Loaded.Add(key, asset);
            }
            return asset;
        }
    }
}
