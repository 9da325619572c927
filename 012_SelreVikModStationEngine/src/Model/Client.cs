/*
 * Engine-side client model. It extends the base client with per-path transaction lookups, a
 * configuration and a Modifications container. Changing IsReadOnly or Configuration rebuilds the
 * selected modifications through the factory. Modification updates are announced on the UI
 * dispatcher.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using System.Collections.Generic;
    using Dravaza;
    using Dravaza.Storage;
    using Configuration = SelreVik.ModStation.Configuration.Model.Configuration;

    public class Client: Dravaza.Model.Client, Dravaza.Control.Model.IImageItem
    {
        /// <summary>
        /// Maps each transaction path to an index and a size; a null path is ignored, and adding a
        /// path again overwrites both values.
        /// </summary>
        public class ClientTransactions
        {
            public void Add(string path, int index, long size)
            {
                if (path != null)
                {
                    this.indexes[path] = index;
                    this.sizes[path] = size;
                }
            }

            public int IndexOf(string path)
            {
                // A null, empty or unknown path gives 0, so 0 cannot be told apart from a path
                // stored with index 0.
                var result = 0;
                if (!string.IsNullOrEmpty(path))
                {
                    this.indexes.TryGetValue(path, out result);
                }
                return result;
            }

            public long SizeOf(string path)
            {
                // Unknown, null or empty paths give 0, the same as a stored size of zero.
                var result = 0L;
                if (!string.IsNullOrEmpty(path))
                {
                    this.sizes.TryGetValue(path, out result);
                }
                return result;
            }

            private Dictionary<string, int> indexes = new Dictionary<string, int>();
            private Dictionary<string, long> sizes = new Dictionary<string, long>();
        }

        public Client(Dravaza.Model.Client client):
            base(client)
        {
        }

        public string Key
        {
            get { return this.Path; }
        }

        public string Title
        {
            // Joins three values with single spaces; a null part leaves an empty slot, so a null
            // Realm gives "abbr  version" with two spaces.
            get { return this.Abbreviation + " " + this.Realm + " " + this.Version; }
        }

        #region IsReadOnly

        public bool IsReadOnly
        {
            get { return this.isReadOnly; }
            set
            {
                // Assigning the current value does nothing, which avoids a rebuild and a
                // notification.
                if (this.isReadOnly != value)
                {
                    this.isReadOnly = value;
                    Factory.Model.Modifications.Selected.ReadOnly.Build(this);
                    this.NotifyModificationsUpdated();
                }
            }
        }

        private bool isReadOnly;

        #endregion

        #region Configuration

        public Configuration Configuration
        {
            get { return this.configuration; }
            set
            {
                // On change the steps run in order: transactions are regenerated from the new
                // configuration (null when the configuration is null), the selection is rebuilt,
                // and only then is ConfigurationChanged raised, so handlers see both already
                // updated.
                if (this.configuration != value)
                {
                    this.configuration = value;
                    this.Transactions = Factory.Model.Client.ClientTransactions.Generate(this.configuration?.Transactions);
                    Factory.Model.Modifications.Selected.Build(this);
                    this.ConfigurationChanged?.Invoke(this, value);
                }
            }
        }

        public event EventHandler<Configuration> ConfigurationChanged;

        private Configuration configuration;

        #endregion

        #region Transactions

        public ClientTransactions Transactions { get; set; }

        #endregion

        #region Modifications

        public Modifications Modifications { get; set; }

        public event EventHandler<Modifications> ModificationsUpdated;

        public void NotifyModificationsUpdated()
        {
            // Invoke is synchronous, so the caller waits until UI handlers finish; with no current
            // Application the event is not raised at all.
            System.Windows.Application.Current?.Dispatcher.Invoke(() => { this.ModificationsUpdated?.Invoke(this, this.Modifications); });
        }

        #endregion
    }
}
