/*
 * Holds the game clients and announces each insert and removal through Added and Removed, after
 * the base collection has changed. Find returns the first client whose path matches by
 * Dravaza.Factory.Path.Equals, or null.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using System.Linq;
    using Dravaza.Control.Model;

    /// <summary>
    /// The game clients; at most one is active, and a client set active deactivates the others.
    /// </summary>
    public class Clients: ImageItems<Client>
    {
        public Client Find(string path)
        {
            return this.FirstOrDefault(client => Dravaza.Factory.Path.Equals(client.Path, path));
        }

        protected override void InsertItem(int index, Client item)
        {
            base.InsertItem(index, item);
            // A null item is still inserted but is not announced.
            if (item != null)
            {
                this.Added?.Invoke(this, item);
            }
        }

        protected override void RemoveItem(int index)
        {
            // Read before removal, because the index no longer holds the item afterwards. Removed
            // fires even when that item is null.
            var item = this[index];
            base.RemoveItem(index);
            this.Removed?.Invoke(this, item);
        }

        public event EventHandler<Client> Added;

        public event EventHandler<Client> Removed;
    }
}
