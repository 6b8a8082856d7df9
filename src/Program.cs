/*
 * Runs one of two jobs from the command line: "list" has both engines write their voices to one
 * file, and "sound" turns the trailing pairs into speech segments for the engine named by the
 * voice's prefix. Anything else prints usage.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace spsyn
{
    class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length == 2 && args[0] == "list")
            {
                // Any earlier file at this path is removed before both engines write to it in
                // turn.
                File.Delete(args[1]);
                new Sapi().listVoice(args[1]);
                new SpeechPlatform().listVoice(args[1]);
                return;
            }

            if (args.Length >= 3 && args[0] == "sound")
            {
                // TEXT <text> | SSML <markup> | BREAK <milliseconds> pairs
                List<SpeechText> texts = new List<SpeechText>();
                // Pairs start at index 3, and a keyword without a value is dropped, so "TEXT Hi
                // BREAK" reads only TEXT Hi.
                for (int i = 3; i + 1 < args.Length; i += 2)
                {
                    // Case-sensitive; an unknown keyword throws.
                    SpeechTextOption option = Enum.Parse<SpeechTextOption>(args[i]);
                    // Only BREAK carries milliseconds; TEXT and SSML get 0.
                    int val = option == SpeechTextOption.BREAK ? int.Parse(args[i + 1]) : 0;
                    texts.Add(new SpeechText(args[i + 1], option, val));
                }

                // the voice as list writes it: SAPI:<name> or SPPL:<name>
                if (args[1].StartsWith("SAPI:"))
                {
                    // Substring(5) drops the five-character prefix, so "SAPI:Anna" selects "Anna".
                    new Sapi().makeSound(args[1].Substring(5), texts, args[2]);
                    return;
                }
                if (args[1].StartsWith("SPPL:"))
                {
                    new SpeechPlatform().makeSound(args[1].Substring(5), texts, args[2]);
                    return;
                }
            }

            // Also reached when the voice has neither prefix.
            Console.WriteLine("usage: spsyn list <voices.txt>");
            Console.WriteLine("       spsyn sound <SAPI:name|SPPL:name> <output.wav> [TEXT <text> | SSML <markup> | BREAK <milliseconds>]...");
        }
    }
}
