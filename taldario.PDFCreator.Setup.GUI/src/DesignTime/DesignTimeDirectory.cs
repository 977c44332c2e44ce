/*
 * Implements the directory abstraction without touching the disk. Queries return empty
 * collections, empty strings, false or the current time; writes and deletes silently do nothing;
 * and the two methods that must produce a directory object throw NotImplementedException. No state
 * is kept, so each call is independent and the order of calls does not matter.
 */
namespace taldario.PDFCreator.Setup.GUI.DesignTime
{
    using SystemInterface.IO;
    using System.Collections.Generic;

    /// <summary>
    /// Dummy implementation of the <see cref="IDirectory"/> interface for design time.
    /// </summary>
    internal class DesignTimeDirectory : IDirectory
    {
        /// <summary>
        /// Throws instead of returning a directory object, so any caller that creates directories
        /// through this instance fails.
        /// </summary>
        public IDirectoryInfo CreateDirectory(string path)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Deletes nothing; the path and, in the overload below, the recursive flag are ignored.
        /// </summary>
        public void Delete(string path)
        {
        }

        public void Delete(string path, bool recursive)
        {
        }

        /// <summary>
        /// Each enumeration overload returns a new empty list whatever the path, pattern or search
        /// option, so a caller that iterates the result sees no entries.
        /// </summary>
        public IEnumerable<string> EnumerateDirectories(string path)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateDirectories(string path, string searchPattern)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateDirectories(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFiles(string path)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFiles(string path, string searchPattern)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFiles(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFileSystemEntries(string path)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFileSystemEntries(string path, string searchPattern)
        {
            return new List<string>();
        }

        public IEnumerable<string> EnumerateFileSystemEntries(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            return new List<string>();
        }

        /// <summary>
        /// Returns false for every path, which matches the empty listings.
        /// </summary>
        public bool Exists(string path)
        {
            return false;
        }

        /// <summary>
        /// This getter and the five other time getters below ignore the path and wrap DateTime.Now
        /// as read at the moment of the call, so two calls give different times.
        /// </summary>
        public SystemInterface.IDateTime GetCreationTime(string path)
        {
            return new SystemWrapper.DateTimeWrap(System.DateTime.Now);
        }

        public SystemInterface.IDateTime GetCreationTimeUtc(string path)
        {
            return new SystemWrapper.DateTimeWrap(System.DateTime.Now);
        }

        /// <summary>
        /// Returns an empty string rather than null.
        /// </summary>
        public string GetCurrentDirectory()
        {
            return "";
        }

        /// <summary>
        /// Each array-returning overload allocates a new zero-length array per call and never
        /// consults the file system.
        /// </summary>
        public string[] GetDirectories(string path)
        {
            return new string[0];
        }

        public string[] GetDirectories(string path, string searchPattern)
        {
            return new string[0];
        }

        public string[] GetDirectories(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            return new string[0];
        }

        /// <summary>
        /// Returns an empty string for any path, as GetCurrentDirectory does.
        /// </summary>
        public string GetDirectoryRoot(string path)
        {
            return "";
        }

        public string[] GetFiles(string path)
        {
            return new string[0];
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            return new string[0];
        }

        public string[] GetFiles(string path, string searchPattern, System.IO.SearchOption searchOption)
        {
            return new string[0];
        }

        public string[] GetFileSystemEntries(string path)
        {
            return new string[0];
        }

        public string[] GetFileSystemEntries(string path, string searchPattern)
        {
            return new string[0];
        }

        public SystemInterface.IDateTime GetLastAccessTime(string path)
        {
            return new SystemWrapper.DateTimeWrap(System.DateTime.Now);
        }

        public SystemInterface.IDateTime GetLastAccessTimeUtc(string path)
        {
            return new SystemWrapper.DateTimeWrap(System.DateTime.Now);
        }

        public SystemInterface.IDateTime GetLastWriteTime(string path)
        {
            return new SystemWrapper.DateTimeWrap(System.DateTime.Now);
        }

        public SystemInterface.IDateTime GetLastWriteTimeUtc(string path)
        {
            return new SystemWrapper.DateTimeWrap(System.DateTime.Now);
        }

        /// <summary>
        /// No drives are reported.
        /// </summary>
        public string[] GetLogicalDrives()
        {
            return new string[0];
        }

        /// <summary>
        /// Throws like CreateDirectory, so looking up a parent through this type is unsupported.
        /// </summary>
        public IDirectoryInfo GetParent(string path)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Move and each setter below discard their arguments and change nothing, so later getters
        /// still return empty results and the current time.
        /// </summary>
        public void Move(string sourceDirName, string destDirName)
        {
        }

        public void SetCreationTime(string path, SystemInterface.IDateTime creationTime)
        {
        }

        public void SetCreationTimeUtc(string path, SystemInterface.IDateTime creationTimeUtc)
        {
        }

        public void SetCurrentDirectory(string path)
        {
        }

        public void SetLastAccessTime(string path, SystemInterface.IDateTime lastAccessTime)
        {
        }

        public void SetLastAccessTimeUtc(string path, SystemInterface.IDateTime lastAccessTimeUtc)
        {
        }

        public void SetLastWriteTime(string path, SystemInterface.IDateTime lastWriteTime)
        {
        }

        public void SetLastWriteTimeUtc(string path, SystemInterface.IDateTime lastWriteTimeUtc)
        {
        }
    }
}
