// Stand-in for Windows' two speech engines, SAPI (System.Speech) and the Microsoft Speech
// Platform 11 (Microsoft.Speech), so that spsyn builds and runs off Windows. It is not either
// engine: the installed voices are those of Debian's espeak-ng, and each prompt is handed on to it.
// Only the members that src/Sapi.cs and src/SpeechPlatform.cs call.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Security;
using System.Text;

#if MICROSOFT_SPEECH
namespace Microsoft.Speech.Synthesis
#else
namespace System.Speech.Synthesis
#endif
{
    public class VoiceInfo
    {
        public string Name { get; internal set; }
        public CultureInfo Culture { get; internal set; }
        // espeak-ng's voice file, e.g. gmw/en-US: it does not find every voice by its name
        internal string File;
    }

    public class InstalledVoice
    {
        public VoiceInfo VoiceInfo { get; internal set; }
    }

    public class PromptBuilder
    {
        private readonly CultureInfo culture;
        private readonly StringBuilder body = new StringBuilder();

        public PromptBuilder(CultureInfo culture)
        {
            this.culture = culture;
        }

        public void AppendText(string text)
        {
            body.Append(SecurityElement.Escape(text));
        }

        public void AppendSsmlMarkup(string ssmlMarkup)
        {
            body.Append(ssmlMarkup);
        }

        public void AppendBreak(TimeSpan duration)
        {
            body.Append("<break time=\"" + (long)duration.TotalMilliseconds + "ms\"/>");
        }

        internal string toSsml()
        {
            return "<speak xml:lang=\"" + culture.Name + "\">" + body + "</speak>";
        }
    }

    public class SpeechSynthesizer : IDisposable
    {
        private VoiceInfo voice;
        private string waveFile;

        // the lines of `espeak-ng --voices`: Pty Language Age/Gender VoiceName File [Other Languages]
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            List<InstalledVoice> voices = new List<InstalledVoice>();
            string[] lines = espeak("--voices").Split('\n');
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cols = lines[i].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (cols.Length < 5)
                {
                    continue;
                }
                VoiceInfo info = new VoiceInfo { Name = cols[3], Culture = new CultureInfo(cols[1]), File = cols[4] };
                voices.Add(new InstalledVoice { VoiceInfo = info });
            }
            return voices.AsReadOnly();
        }

        public void SelectVoice(string name)
        {
            foreach (InstalledVoice installed in GetInstalledVoices())
            {
                if (installed.VoiceInfo.Name == name)
                {
                    voice = installed.VoiceInfo;
                    return;
                }
            }
            throw new ArgumentException("Cannot set voice. No matching voice is installed or the voice was disabled.", "name");
        }

        public void SetOutputToWaveFile(string path)
        {
            waveFile = path;
        }

        public void Speak(PromptBuilder promptBuilder)
        {
            espeak("-m", "-v", voice.File, "-w", waveFile, promptBuilder.toSsml());
        }

        public void Dispose()
        {
        }

        private static string espeak(params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("espeak-ng") { RedirectStandardOutput = true };
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            using (Process process = Process.Start(start))
            {
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0)
                {
                    throw new InvalidOperationException("espeak-ng exited with code " + process.ExitCode);
                }
                return output;
            }
        }
    }
}
