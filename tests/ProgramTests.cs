using System.IO;
using Xunit;

namespace spsyn
{
    // each job through Program.Main, as the program runs it; off Windows the engines are stubs/Speech.cs on espeak-ng
    public class ProgramTests
    {
        [Fact]
        public void listWritesVoicesOfBothEngines()
        {
            string file = Path.GetTempFileName();
            Program.Main(new[] { "list", file });
            string[] lines = File.ReadAllLines(file);
            File.Delete(file);
            Assert.Contains("SAPI:English_(America)", lines);
            Assert.Contains("SPPL:English_(America)", lines);
        }

        [Theory]
        [InlineData("SAPI:")]
        [InlineData("SPPL:")]
        public void soundSpeaksTextBreakAndSsml(string engine)
        {
            string plain = Path.GetTempFileName();
            string full = Path.GetTempFileName();
            Program.Main(new[] { "sound", engine + "English_(America)", plain, "TEXT", "Hello" });
            // Same voice and text as above, plus a break and SSML, so the size difference comes
            // from those two alone.
            Program.Main(new[] { "sound", engine + "English_(America)", full, "TEXT", "Hello", "BREAK", "1000", "SSML", "<emphasis>world</emphasis>" });
            long plainLength = new FileInfo(plain).Length;
            long fullLength = new FileInfo(full).Length;
            File.Delete(plain);
            File.Delete(full);
            // longer by more than the one second break alone (22050 Hz, 16 bit, mono), and not by a thousand seconds
            Assert.True(fullLength > plainLength + 44100, plainLength + " then " + fullLength);
            // Four seconds at 44100 bytes per second is the upper bound.
            Assert.True(fullLength < plainLength + 4 * 44100, plainLength + " then " + fullLength);
        }

        [Fact]
        public void unknownVoiceLeavesNoOutputFile()
        {
            string file = Path.GetTempFileName();
            // GetTempFileName has already created the file, so this passes only if the job deletes
            // it when the voice is not found.
            Program.Main(new[] { "sound", "SPPL:NoSuchVoice", file, "TEXT", "Hello" });
            Assert.False(File.Exists(file));
        }
    }
}
