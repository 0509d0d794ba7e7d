/*
 * Checks that IniFiles writes new and existing keys without touching other sections, and reads
 * back defaults, cut values and a deleted file.
 */
using System.IO;
using readWriteIni;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MyQuickStart.Tests
{
    public class IniFilesTests
    {
        [Fact]
        public void WriteString_ReadsBack_KeepsOtherKeys_DefaultsWhenMissing()
        {
            string path = Path.GetTempFileName();
            // Already holds FontName in TimePoint and a second section, so the writes below cover
            // both an added key and a replaced key.
            File.WriteAllText(path, "[TimePoint]\nFontName=Georgia\n[Other]\nX=1\n");
            var ini = new IniFiles(path);

            ini.WriteString("TimePoint", "checkBoxTimeSound", "True");
            ini.WriteString("TimePoint", "FontName", "Arial");

            Assert.Equal("True", ini.ReadString("TimePoint", "checkBoxTimeSound", "", 500));
            Assert.Equal("Arial", ini.ReadString("TimePoint", "FontName", "", 500));
            Assert.Equal("1", ini.ReadString("Other", "X", "", 500));
            Assert.Equal("def", ini.ReadString("TimePoint", "Missing", "def", 500));
            Assert.Equal("Ar", ini.ReadString("TimePoint", "FontName", "", 3));
            File.Delete(path);
            // After the file is deleted, reads fall back to the default.
            Assert.Equal("def", ini.ReadString("TimePoint", "FontName", "def", 500));
        }
    }
}
