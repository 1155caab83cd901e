using System.IO;
using UnityEngine;

namespace UniCore
{
    /// <summary>
    /// Paths of the shipped files (StreamingAssets) and of the persistent cache that overrides
    /// them.
    /// </summary>
    public static class FileUtils
    {
        public static string StreamingAssetsPath
        {
            get { return Application.streamingAssetsPath; }
        }

        /// <summary>
        /// Where the cached copy of fileName lives, whether or not it exists.
        /// </summary>
        public static string CachedFilePath(string fileName)
        {
            return Path.Combine(Application.persistentDataPath, fileName);
        }

        /// <summary>
        /// The text of the cached copy if there is one, else of the shipped file. Throws when
        /// neither exists.
        /// </summary>
        public static string LoadString(string fileName)
        {
            string path = CachedFilePath(fileName);
            if (!File.Exists(path))
            {
                path = Path.Combine(StreamingAssetsPath, fileName);
            }
            return File.ReadAllText(path);
        }
    }
}
