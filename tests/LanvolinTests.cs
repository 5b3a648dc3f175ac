using System;
using System.IO;
using DeployedSolution.Dal.Providers;
using Xunit;

// WinForms under Mono is not thread-safe: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class LanvolinTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public LanvolinTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }

        [Fact]
        public void ConfigProviderSavesEntriesThatANewProviderReadsBack()
        {
            string path = Path.Combine(m_Folder, "config.xml");
            ConfigProvider provider = new ConfigProvider(path);
            provider.AddNew().CategoryList = "Tools;Db";
            provider.Collection[0].KeyWords = "sql";
            provider.AddNew().CategoryList = "Web";
            provider.Collection[1].KeyWords = "http";
            provider.Save();

            ConfigProvider reread = new ConfigProvider(path);
            Assert.Equal(2, reread.Collection.Count);
            Assert.Equal("Tools;Db", reread.Collection[0].CategoryList);
            Assert.Equal("sql", reread.Collection[0].KeyWords);
            Assert.Equal("Web", reread.Collection[1].CategoryList);
            Assert.Equal("http", reread.Collection[1].KeyWords);
        }
    }
}
