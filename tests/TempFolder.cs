using System;
using System.IO;
using Xunit;

// WinForms under Mono is not thread-safe: run the tests one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Gives each test a fresh temp folder and removes it afterwards.
    /// </summary>
    public abstract class TempFolder : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        protected TempFolder()
        {
            Directory.CreateDirectory(m_Folder);
        }

        protected string PathOf(string fileName)
        {
            return Path.Combine(m_Folder, fileName);
        }

        public void Dispose()
        {
            Directory.Delete(m_Folder, true);
        }
    }
}
