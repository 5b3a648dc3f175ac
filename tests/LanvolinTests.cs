/*
 * xUnit tests for the data layer. ConfigProvider and DalProvider<DeploymentEntity> load a
 * collection from a file path, hand out entities through AddNew and write through Save, tracking
 * dirtiness on both the provider and the entities. The tests check round trips through a second
 * provider on the same path, when a plain Save writes, reloading when FilePath changes, list
 * control binding and the Y/N flag helpers.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DeployedSolution.Dal.Objects;
using DeployedSolution.Dal.Providers;
using Lanvolin.Dal;
using Xunit;

namespace Tests
{
    public class LanvolinTests : TempFolder
    {
        /// <summary>
        /// An entity author's view of the protected Y/N helpers.
        /// </summary>
        private class YesNoEntity : DalObject
        {
            /// <summary>
            /// Exposes the protected GetBool and GetDbYesNo of DalObject so the test can call them.
            /// </summary>
            public bool Read(string dbYesNo) { return GetBool(dbYesNo); }
            public string Write(bool value) { return GetDbYesNo(value); }
        }

        private ConfigProvider SavedConfig(string fileName, params string[] categories)
        {
            ConfigProvider provider = new ConfigProvider(PathOf(fileName));
            foreach (string category in categories)
            {
                ConfigEntity item = provider.AddNew();
                item.CategoryList = category;
                // Key words are the lowercased categories, so tests can tell the two properties
                // apart, as the value member check does.
                item.KeyWords = category.ToLower();
            }
            // Saving before returning lets a fresh provider on the same path read the entries.
            provider.Save();
            return provider;
        }

        [Fact]
        public void ConfigProviderSavesEntriesThatANewProviderReadsBack()
        {
            SavedConfig("config.xml", "Tools;Db", "Web");

            // A second provider on the same path shows the entries came from the file, in the
            // order they were added.
            List<ConfigEntity> reread = new ConfigProvider(PathOf("config.xml")).Collection;
            Assert.Equal(2, reread.Count);
            Assert.Equal("Tools;Db", reread[0].CategoryList);
            Assert.Equal("tools;db", reread[0].KeyWords);
            Assert.Equal("Web", reread[1].CategoryList);
            Assert.Equal("web", reread[1].KeyWords);
        }

        [Fact]
        public void SaveWritesOnlyDirtyProvidersOrWhenForced()
        {
            string path = PathOf("config.xml");
            ConfigProvider provider = new ConfigProvider(path);
            Assert.Empty(provider.Collection);
            Assert.False(provider.IsDirty);

            ConfigEntity first = provider.AddNew();
            provider.AddNew();
            // AddNew marks both the new entity and the provider dirty, so the first plain Save
            // writes.
            Assert.True(first.Dirty);
            Assert.True(provider.IsDirty);

            provider.Save();
            Assert.True(File.Exists(path));
            // Save leaves no Temp.tmp beside the file and clears every entity's flag.
            Assert.False(File.Exists(PathOf("Temp.tmp")));
            Assert.DoesNotContain(provider.Collection, item => item.Dirty);
            Assert.False(provider.IsDirty);

            // Remove and Clear make a plain Save write the removals.
            provider.Remove(first);
            Assert.True(provider.IsDirty);
            provider.Save();
            Assert.False(provider.IsDirty);
            Assert.Single(new ConfigProvider(path).Collection);

            // An edited property marks nothing dirty: a plain Save leaves the file alone, Save(true) writes it.
            provider.Collection[0].KeyWords = "edited";
            provider.Save();
            // KeyWords was never set on entries made by AddNew, so the file still holds null.
            Assert.Null(Assert.Single(new ConfigProvider(path).Collection).KeyWords);
            provider.Save(true);
            Assert.Equal("edited", Assert.Single(new ConfigProvider(path).Collection).KeyWords);

            provider.Clear();
            provider.Save();
            Assert.Empty(new ConfigProvider(path).Collection);
        }

        [Fact]
        public void DeploymentProviderRoundTripsEveryProperty()
        {
            string path = PathOf("deployments.xml");
            DalProvider<DeploymentEntity> provider = new DalProvider<DeploymentEntity>(path);
            DeploymentEntity item = provider.AddNew();
            item.Description = "Nightly";
            // Unlike ConfigEntity, DeploymentEntity keeps its categories as a string array, which
            // must come back element by element.
            item.CategoryList = new string[] { "Tools", "Db" };
            item.KeyWords = "sql";
            item.ImagePath = "images/nightly.png";
            provider.Save();

            DeploymentEntity reread = Assert.Single(new DalProvider<DeploymentEntity>(path).Collection);
            Assert.Equal("Nightly", reread.Description);
            Assert.Equal(new string[] { "Tools", "Db" }, reread.CategoryList);
            Assert.Equal("sql", reread.KeyWords);
            Assert.Equal("images/nightly.png", reread.ImagePath);
        }

        [Fact]
        public void SettingFilePathReloadsFromTheNewPath()
        {
            ConfigProvider provider = SavedConfig("config.xml", "Saved");
            provider.AddNew().CategoryList = "Unsaved";

            // Changing FilePath drops the unsaved entry and reloads. A missing file gives an empty
            // collection rather than an error.
            provider.FilePath = PathOf("missing.xml");
            Assert.Empty(provider.Collection);

            // Back on the saved file, only the saved entry returns and the unsaved one is gone.
            provider.FilePath = PathOf("config.xml");
            Assert.Equal("Saved", Assert.Single(provider.Collection).CategoryList);
        }

        [Fact]
        public void AssignToListControlBindsTheCollectionOrAGivenList()
        {
            ConfigProvider provider = SavedConfig("config.xml", "Tools", "Web");
            provider.DisplayMember = "CategoryList";
            provider.ValueMember = "KeyWords";
            using (Form form = new Form())
            {
                ComboBox comboBox = new ComboBox();
                // The combo box sits on a form so it gets a BindingContext, which a bound list
                // control needs for SelectedValue.
                form.Controls.Add(comboBox);

                provider.AssignToListControl(comboBox);
                Assert.Equal(2, comboBox.Items.Count);
                Assert.Equal("Web", comboBox.GetItemText(comboBox.Items[1]));
                comboBox.SelectedIndex = 1;
                Assert.Equal("web", comboBox.SelectedValue);

                // A one-entry range is bound in place of the collection and replaces both items.
                provider.AssignToListControl(comboBox, provider.Collection.GetRange(0, 1));
                Assert.Single(comboBox.Items);
                comboBox.SelectedIndex = 0;
                Assert.Equal("tools", comboBox.SelectedValue);
            }
        }

        [Fact]
        public void YesNoFlagsReadOnlyAnExactY()
        {
            YesNoEntity entity = new YesNoEntity();
            Assert.True(entity.Read("Y"));
            // Only an exact uppercase Y reads as true: lowercase, N and null all give false.
            Assert.False(entity.Read("y"));
            Assert.False(entity.Read("N"));
            Assert.False(entity.Read(null));
            Assert.Equal("Y", entity.Write(true));
            Assert.Equal("N", entity.Write(false));
        }
    }
}
