/*
 * File operations recorded for a configuration. Each transaction is stamped with the UTC time at
 * construction and stores its path after Factory.Path.Normalize. Load adds a required flag, Copy
 * adds From to Load, and Move and Remove add nothing.
 */
using System;

namespace SelreVik.ModStation.Configuration.Model.Transaction
{
    using Factory = Dravaza.Factory;

    public class Transaction 
    {
        public Transaction()
        {
            Timestamp = DateTime.UtcNow;
        }

        public DateTime Timestamp { get; set; }

        public int Id { get; set; }

        private string path;


        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = Factory.Path.Normalize(value);
            }
        }
        
        public long Size { get; set; }

        public object Clone()
        {
            // A member-wise copy keeps the runtime subtype and the first Timestamp, since no
            // constructor runs.
            return MemberwiseClone();
        }
    }

    public class Copy: Load
    {
        public string From { get; set; }
    }

    public class Load: Transaction
    {
        public bool IsRequired { get; set; }
    }

    public class Move: Copy
    {
    }

    public class Remove: Transaction
    {
    }
}
