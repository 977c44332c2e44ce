// Stand-in for SystemInterface.IO.PathSafe: path joining that, unlike System.IO.Path, never throws for characters
// a path may not hold (the path then fails where it is used).
using System.IO;

namespace SystemInterface.IO
{
    public static class PathSafe
    {
        /// <summary>path2 below path1; path2 alone when it is rooted (e.g. "\x", "/x" or "C:x") or path1 is empty.</summary>
        public static string Combine(string path1, string path2)
        {
            if (string.IsNullOrEmpty(path2))
                return path1 ?? "";
            if (string.IsNullOrEmpty(path1) || path2[0] == '\\' || path2[0] == '/' || path2.Length > 1 && path2[1] == ':')
                return path2;

            return path1.TrimEnd('\\', '/') + Path.DirectorySeparatorChar + path2;
        }

        /// <summary>The part after the last "\" or "/".</summary>
        public static string GetFileName(string path)
        {
            return path?.Substring(path.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }
    }
}
