using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZennoNor.Tests
{
    /// <summary>
    /// Runs a test in a fresh working directory holding Data/Dictionaries with a copy of the shipped
    /// default dictionary, as the program finds it beside its build.
    /// </summary>
    public class DataFolder : IDisposable
    {
        private readonly string previous = Directory.GetCurrentDirectory();
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public DataFolder()
        {
            string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data/Dictionaries/Default dictionary.dic");
            Directory.CreateDirectory(Path.Combine(folder, "Data/Dictionaries"));
            File.Copy(shipped, Path.Combine(folder, "Data/Dictionaries/Default dictionary.dic"));
            Directory.SetCurrentDirectory(folder);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(folder, true);
        }
    }
}
