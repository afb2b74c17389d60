/*
 * Reads lines from standard input and maps each one to a chat source profile by process name. It
 * passes the line's text to an OfficeTaskRecognizer and prints every candidate that the recognizer
 * raises as a tab-separated line. The first two command-line arguments become two comma-separated
 * lists for the recognizer.
 */
using System;
using System.Linq;

namespace TodoTool
{
    static class Program
    {
        static void Main(string[] args)
        {
            var recognizer = new OfficeTaskRecognizer(Split(args, 0), Split(args, 1));
            recognizer.CandidateFound += (sourceId, messageId, title, dueAt) =>
                Console.WriteLine(sourceId + "\t" + title + "\t" + (dueAt.HasValue ? dueAt.Value.ToString("yyyy-MM-dd HH:mm") : string.Empty));

            // The chat apps run only on Windows: standard input stands in for them, one "<process name>\t<message text>" a line.
            var profiles = new[] { DingTalkSource.Profile, FeishuSource.Profile, QQSource.Profile, WeChatSource.Profile, WeComSource.Profile };
            // The running line count becomes the message id, so skipped lines still use up a
            // number.
            var number = 0;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                number++;
                var tab = line.IndexOf('\t');
                if (tab < 0) continue;
                var processName = line.Substring(0, tab);
                var profile = profiles.FirstOrDefault(source => source.ProcessNames.Any(name => string.Equals(name, processName, StringComparison.OrdinalIgnoreCase)));
                if (profile != null) recognizer.HandleText(profile.Id, number.ToString(), line.Substring(tab + 1), false);
            }
        }

        static string[] Split(string[] args, int index)
        {
            // A missing argument gives an empty list rather than failing.
            return args.Length > index ? args[index].Split(',') : new string[0];
        }
    }
}
