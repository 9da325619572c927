/*
 * Tests application start-up against a temporary data folder. Each test's constructor creates the
 * folder and runs Helpers.Initialize on it. Dispose clears the static log path and upgrade
 * version, then deletes the folder, so later tests start without them. The tests check three
 * things: settings and log land in that folder; an upgrade is required only for a version newer
 * than the running executable; and nested ContainerChangedLocker scopes hold ContainerChanged back
 * until the outermost scope ends.
 */
using System;
using System.IO;
using Xunit;
using Current = Dravaza.Application.Current;

namespace SelreVik.ModStation.Tests.Application
{
    public class ApplicationTests : IDisposable
    {
        private const string Data = "ApplicationTests.tmp";

        public ApplicationTests()
        {
            Directory.CreateDirectory(Data);
            Helpers.Initialize(typeof(ApplicationTests), Data);
        }

        public void Dispose()
        {
            // The log path is static, so it is cleared before its folder is deleted.
            global::Dravaza.Logging.Stream.Path = null;
            Current.Upgrade.Version = null;
            Directory.Delete(Data, true);
        }

        [Fact]
        public void InitializeKeepsTheSettingsAndTheLogInTheDataFolder()
        {
            Assert.Equal(Data, Path.GetDirectoryName(Current.Configuration.Path));
            Assert.Equal(".config", Path.GetExtension(Current.Configuration.Path));

            global::Dravaza.Logger.Log("logged");
            Assert.Equal(Data, Path.GetDirectoryName(global::Dravaza.Logging.Stream.Path));
            Assert.Contains("logged", File.ReadAllText(global::Dravaza.Logging.Stream.Path));
        }

        [Fact]
        public void AnUpgradeIsRequiredOnlyForANewerVersionThanTheRunningOne()
        {
            Assert.Equal(Path.GetFileName(typeof(ApplicationTests).Assembly.Location), Current.Executable.FileName);

            Current.Upgrade.Version = "999.0.0.0";
            Assert.True(Current.Upgrade.IsRequired);
            Current.Upgrade.Version = Current.Executable.Version;
            Assert.False(Current.Upgrade.IsRequired);
            Current.Upgrade.Version = string.Empty;
            Assert.False(Current.Upgrade.IsRequired);
        }

        [Fact]
        public void NestedLocksRaiseOneContainerChangedAfterTheLast()
        {
            var modifications = new global::SelreVik.ModStation.Modification.Model.Modifications
            {
                Files = new global::SelreVik.ModStation.Modification.Model.Modifications.FileCollection { Expected = new global::SelreVik.Model.Files(), Actual = new global::SelreVik.Model.Files() },
            };
            int raised = 0;
            modifications.ContainerChanged += () => ++raised;

            // Two Resets under two nested locks raise nothing; leaving the outer lock raises
            // exactly once.
            using (new global::Dravaza.Application.ContainerChangedLocker(modifications))
            {
                using (new global::Dravaza.Application.ContainerChangedLocker(modifications))
                    modifications.Reset();
                modifications.Reset();
                Assert.Equal(0, raised);
            }
            Assert.Equal(1, raised);

            // A lock with no change inside raises nothing when it ends.
            using (new global::Dravaza.Application.ContainerChangedLocker(modifications)) { }
            Assert.Equal(1, raised);
            // Without a lock, each Reset raises at once.
            modifications.Reset();
            Assert.Equal(2, raised);
        }
    }
}
