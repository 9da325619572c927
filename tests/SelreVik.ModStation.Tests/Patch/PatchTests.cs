/*
 * Runs the patch pipeline end to end in a throwaway folder. Apply writes a fixed target document
 * and a one-entry patch file, then loads the patches. For each patch it loads the target with the
 * patch's encoding, runs Engine.Patch, saves, and returns the saved text. The tests compare that
 * text, or the thrown exception, with what they expect.
 */
using System.IO;
using Xunit;

namespace SelreVik.ModStation.Tests.Patch
{
    using Engine = global::SelreVik.ModStation.Patch.Engine;
    using Storage = global::SelreVik.ModStation.Patch.Storage;
    using XElementsNotFound = global::SelreVik.ModStation.Patch.XElementsNotFound;

    public class PatchTests
    {
        /// <summary>
        /// Holds one a with three attributes, then b and c; Apply writes this text afresh on every
        /// call.
        /// </summary>
        private const string Target = "<root><a id=\"1\" v=\"old-old\" gone=\"x\"/><b/><c/></root>";

        // As 012 PatchUp does: load the patch file, then for each entry load the target, patch it and save it.
        private static string Apply(string folder, string elements)
        {
            // The folder is relative to the working directory, so each test passes its own name.
            Directory.CreateDirectory(folder);
            var patchPath = Path.Combine(folder, "patch.xml");
            var target = Path.Combine(folder, "target.xml");
            File.WriteAllText(target, Target);
            File.WriteAllText(patchPath, "<XDocuments>\n  <XDocument From=\"t\" To=\"t\" Encoding=\"utf-8\">\n" + elements + "\n  </XDocument>\n</XDocuments>");
            try
            {
                foreach (var patch in Storage.Patches.Load(patchPath))
                {
                    // The text read back at the end comes from target.xml, so Save writes to the
                    // path the document was loaded from.
                    var document = Storage.Document.Load(target, patch.Encoding);
                    Engine.Patch(document, patch);
                    Storage.Document.Save(document, patch.Encoding);
                }

                return File.ReadAllText(target);
            }
            finally
            {
                // Runs even when patching throws, so a failed test leaves no folder behind.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void PatchAddsRemovesAndRewrites()
        {
            var result = Apply("patch-job",
                "<XElement XPath=\"root\"><Add Position=\"First\"><f/></Add><Add><z/></Add><Add Unique=\"true\"><b/></Add><Remove XPath=\"c\"/>\n" +
                "  <XElement XPath=\"b\"><Add Position=\"Before\"><bb/></Add><Add Position=\"After\"><ba/></Add></XElement>\n" +
                "  <XElement XPath=\"a\"><XAttribute><Add XPath=\"n\" Value=\"new\"/><Replace XPath=\"v\" From=\"old\" To=\"new\"/><Remove XPath=\"gone\"/></XAttribute></XElement>\n" +
                "  <Remove XPath=\"nothing\" IfExist=\"true\"/></XElement>");

            // Traced: f goes first and z last. The Unique b is not added because b exists, and c
            // is removed. bb and ba surround b. Both "old" in v become "new", n follows v, and
            // gone is dropped. The missing "nothing" is skipped through IfExist.
            Assert.Equal("<root><f /><a id=\"1\" v=\"new-new\" n=\"new\" /><bb /><b /><ba /><z /></root>", result);
        }

        // A target that is not there is skipped with IfExist, and without it is the error that names the patch file.
        [Fact]
        public void MissingTargetFailsUnlessIfExist()
        {
            // Saving leaves the content unchanged but writes each empty element as " />", hence
            // the Replace.
            Assert.Equal(Target.Replace("/>", " />"), Apply("patch-ifexist", "<XElement XPath=\"root/none\" IfExist=\"true\"><Add><x/></Add></XElement>"));

            var error = Assert.Throws<XElementsNotFound>(() => Apply("patch-missing", "<XElement XPath=\"root/none\"><Add><x/></Add></XElement>"));
            Assert.Contains("patch.xml", error.Message);
        }
    }
}
