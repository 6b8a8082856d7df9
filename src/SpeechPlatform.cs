/*
 * Mirrors the System.Speech class in src/Sapi.cs but uses the Microsoft.Speech runtime, so it sees
 * that engine's own installed voices. Voice names are appended to a UTF-16 list with an "SPPL:"
 * prefix. In makeSound a voice name is resolved to its culture before a prompt of text, SSML and
 * timed pauses is spoken into a WAV file. Errors are caught and printed to the console rather than
 * thrown.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;

using Microsoft.Speech.Synthesis;


namespace spsyn
{
    class SpeechPlatform
    {
        public void listVoice(string filename)
        {
            try
            {
                // Append mode and the "SPPL:" prefix let these lines sit alongside "SAPI:" lines
                // if both classes write to the same file.
                StreamWriter outputFile = new StreamWriter(filename, true, Encoding.GetEncoding("utf-16"));											
				// SpeechPlatform
				SpeechSynthesizer synthesizer = new SpeechSynthesizer();
	            ReadOnlyCollection < InstalledVoice > voices = synthesizer.GetInstalledVoices();
	            // With no voices installed, the method returns before writing anything.
	            if (voices.Count == 0)
	            {
	                return;
	            }

	            foreach (InstalledVoice voice in voices)
	            {
	                outputFile.WriteLine("SPPL:" + voice.VoiceInfo.Name);
	            }

	            // text file close			        	
                outputFile.Close();

            }
            catch (Exception exp)
            {
                Console.WriteLine("Exception: " + exp.Message);
                Console.WriteLine("StackTrace: " + exp.StackTrace);
            }
        }


        /// <summary>
        /// The name comparison is exact and case-sensitive, and any exception during lookup makes
        /// the method return false.
        /// </summary>
        public bool getCulture(string voicename, ref CultureInfo ci)
        {
                Console.WriteLine("SPPL getCulture:" + voicename);
            try
            {
				// SpeechPlatform
				SpeechSynthesizer synthesizer = new SpeechSynthesizer();
	            ReadOnlyCollection < InstalledVoice > voices = synthesizer.GetInstalledVoices();
	            if (voices.Count == 0)
	            {
	            	ci = null;
	                return false;
	            }

	            bool bfind = false;
	            ci = null;

	            // Every voice is checked, so a later voice with the same name overwrites ci.
	            foreach (InstalledVoice voice in voices)
	            {
	            	if (voicename == voice.VoiceInfo.Name)
	            	{
						ci = voice.VoiceInfo.Culture;
						bfind = true;
	            	}
	            }
				return bfind;
			}
			catch (Exception exp)
            {
                Console.WriteLine("Exception: " + exp.Message);
                Console.WriteLine("StackTrace: " + exp.StackTrace);
                return false;
            }
		}            	

        public void makeSound(string voicename, List<SpeechText> texts, string outputfilename)
        {
			CultureInfo ci = null;

			// Without a matching voice the target file is deleted, and File.Delete does not throw
			// when the file is absent.
			if (!getCulture(voicename, ref ci))
			{
				File.Delete(outputfilename);
				return;
			}

			using (SpeechSynthesizer synthesizer = new SpeechSynthesizer())
			{
				// The builder takes the voice's culture so that appended text is interpreted in
				// that language.
				PromptBuilder builder = new PromptBuilder(ci);
		        try
		        {
					// append text, ssml, break
					synthesizer.SelectVoice(voicename);
					Console.WriteLine("speechplatform selectedvoice:" + voicename);
 			        synthesizer.SetOutputToWaveFile(outputfilename);

	                foreach(var itm in texts)
	                {
	                    // An item with empty text is skipped entirely, so BREAK items need
	                    // non-empty text as well.
	                    if (itm.text != "")
	                    {
	                        if (itm.option == SpeechTextOption.TEXT)
	                        {
	                        	builder.AppendText(itm.text);
		                    }
	                        if (itm.option == SpeechTextOption.SSML)
	                        {
	                        	builder.AppendSsmlMarkup(itm.text);
		                    }
							if (itm.option == SpeechTextOption.BREAK && itm.val != 0)
							{
								// A val of 250 yields a 250-millisecond pause, and zero values
								// were already filtered out by the condition above.
								builder.AppendBreak(new TimeSpan(0, 0, 0, 0, itm.val));
							}
						}
	                }

	                synthesizer.Speak(builder);
		        }
		        catch (Exception exp)
		        {
	                Console.WriteLine("Exception: " + exp.Message);
	                Console.WriteLine("StackTrace: " + exp.StackTrace);
					return;
		        }
			}
		}
	}
}
