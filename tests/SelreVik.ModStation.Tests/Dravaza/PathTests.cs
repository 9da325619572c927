/*
 * CommonPart.Select splits two paths at their last shared folder, never inside a name: res_mods
 * and res/x.xml share only games/bin, and a path that prefixes the other leaves First empty.
 */
using Xunit;

namespace SelreVik.ModStation.Tests.Dravaza
{
    public class PathTests
    {
        [Fact]
        public void CommonPartEndsAtAFolderBoundary()
        {
            var part = global::Dravaza.Factory.Path.CommonPart.Select("games/bin/res_mods", "games/bin/res/x.xml");
            Assert.Equal(new[] { "games/bin", "res_mods", "res/x.xml" }, new[] { part.Common, part.First, part.Secondary });

            part = global::Dravaza.Factory.Path.CommonPart.Select("games/bin", "games/bin/res");
            Assert.Equal(new[] { "games/bin", "", "res" }, new[] { part.Common, part.First, part.Secondary });
        }
    }
}
