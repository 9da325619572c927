/*
 * Holds the details of an available update: version, size, URL and path. Each field raises its own
 * change event only when its value really changes. IsRequired compares the update's version
 * against the running executable.
 */
using System;

namespace Dravaza.Application.Model
{
    public class Upgrade
    {
        private string version;
        public string Version
        {
            get { return version; }
            set
            {
                // String != compares by value, so assigning an equal string raises no
                // VersionChanged. The other setters follow the same rule.
                if (version != value)
                {
                    version = value;
                    VersionChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<string> VersionChanged;
        private long size;
        public long Size
        {
            get { return size; }
            set
            {
                if (size != value)
                {
                    size = value;
                    SizeChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<long> SizeChanged;
        private string url;
        public string Url
        {
            get { return url; }
            set
            {
                if (url != value)
                {
                    url = value;
                    UrlChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<string> UrlChanged;
        private string path;
        public string Path
        {
            get { return path; }
            set
            {
                if (path != value)
                {
                    path = value;
                    PathChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<string> PathChanged;
        /// <summary>
        /// Copies through the setters in the order Version, Url, Size, Path. Only fields that
        /// differ raise their events. value must not be null.
        /// </summary>
        public void Apply(Upgrade value)
        {
            Version = value.Version;
            Url = value.Url;
            Size = value.Size;
            Path = value.Path;
        }
        /// <summary>
        /// False when Version is null or empty. Otherwise it is true only when Compare, given the
        /// executable's version first and this Version second, returns a negative number.
        /// </summary>
        public bool IsRequired
        {
            get { return !string.IsNullOrEmpty(Version) && Dravaza.Version.Compare(Current.Executable.Version, Version) < 0; }
        }
    }
}
