/*
 * Checks the single-active-item rule of Model.ImageItems and how ViewModel.ImageItems mirrors a
 * model collection. Each test builds the same three items, then changes which item is active
 * through the item itself, the collection's Active property, indexing or removal, and reads back
 * Active, IsActive and the ActiveChanged events.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
namespace SelreVik.ModStation.Tests.Control
{
    using Model = global::Dravaza.Control.Model;
    using ViewModel = global::Dravaza.Control.ViewModel;

    public class ControlTests
    {
        private static Model.ImageItems<Model.ImageItem> Items(out Model.ImageItem a, out Model.ImageItem b, out Model.ImageItem c)
        {
            // The assignments inside the initializer hand the instances back through the out
            // parameters; b gets true, and replacing b later passes the active role on, so b
            // starts as the active item.
            return new Model.ImageItems<Model.ImageItem> { (a = new Model.ImageItem("a")), (b = new Model.ImageItem("b", true)), (c = new Model.ImageItem("c")) };
        }

        [Fact]
        public void ActivatingAnItemDeactivatesTheOthers()
        {
            var items = Items(out var a, out var b, out var c);
            var changes = new List<string>();
            items.ActiveChanged += (sender, item) => changes.Add(item?.Key);

            a.IsActive = true;
            Assert.Same(a, items.Active);
            Assert.False(b.IsActive);

            items.Active = c;
            Assert.True(c.IsActive);
            Assert.False(a.IsActive);

            c.IsActive = false;
            Assert.Null(items.Active);
            // The event fires for a, then c, then null; b losing the active role when a takes it
            // adds no entry of its own.
            Assert.Equal(new[] { "a", "c", null }, changes);
        }

        [Fact]
        public void RemovingOrReplacingTheActiveItem()
        {
            var items = Items(out var a, out var b, out var c);

            var d = new Model.ImageItem("d");
            // Replacing the active b at its index makes d active, and b, now detached, no longer
            // changes the collection when set active.
            items[1] = d;
            Assert.Same(d, items.Active);
            Assert.True(d.IsActive);
            b.IsActive = true;
            Assert.Same(d, items.Active);

            items.Remove(d);
            Assert.Null(items.Active);
            Assert.False(d.IsActive);
        }

        [Fact]
        public void MirrorFollowsAddsRemovesAndTheActiveItem()
        {
            var items = Items(out var a, out var b, out var c);
            var mirror = new ViewModel.ImageItems<Model.ImageItem> { Model = items };
            var actives = new List<string>();
            mirror.ActiveChanged += (sender, item) => actives.Add(item?.Key);

            var d = new Model.ImageItem("d");
            // Traced: a,b,c becomes a,d,b,c, then a,d,b, then d,b,a after the move, then d,b,e
            // after replacing index 2; b is active throughout.
            items.Insert(1, d);
            items.Remove(c);
            items.Move(0, 2);
            items[2] = new Model.ImageItem("e");
            Assert.Equal(new[] { "d", "b", "e" }, mirror.Select(item => item.Key));
            Assert.Equal("b", mirror.Active.Key);

            var changed = new List<string>();
            mirror[0].PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            mirror[0].IsActive = true;
            Assert.True(d.IsActive);
            Assert.Equal(new[] { "IsActive" }, changed);
            Assert.Same(mirror[0], mirror.Active);
            // Only the activation of d reaches the mirror's ActiveChanged; the structural edits
            // above raised none.
            Assert.Equal(new[] { "d" }, actives);

            items.Clear();
            Assert.True(mirror.IsEmpty);
        }
    }
}
