/*
 * Finds task messages by keyword and pulls out a title and an optional due time written as Chinese
 * day and clock phrases. Recognize returns null when no keyword occurs; otherwise it cuts the
 * first date or time phrase and every found keyword out of the text to leave the title.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TodoTool
{
    sealed class RecognizedTask
    {
        public readonly string Title;
        public readonly DateTime? DueAt;

        public RecognizedTask(string title, DateTime? dueAt)
        {
            Title = title;
            DueAt = dueAt;
        }
    }

    static class MessageRecognizer
    {
        /// <summary>
        /// Every group is optional, so the pattern also matches empty strings; only matches where a
        /// day or an hour succeeded count as a due phrase.
        /// </summary>
        static readonly Regex DuePattern = new Regex("(?<day>今天|明天|后天)?\\s*(?<period>上午|中午|下午|晚上)?\\s*(?:(?<hour>[0-9]{1,2})(?:点(?:(?<half>半)|(?<minute>[0-9]{1,2})分)?|:(?<minute>[0-9]{2})))?");

        public static RecognizedTask Recognize(string text, IEnumerable<string> keywords)
        {
            var found = keywords.Where(keyword => !string.IsNullOrWhiteSpace(keyword)).Select(keyword => keyword.Trim()).Where(keyword => text.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            if (found.Count == 0) return null;

            var due = DuePattern.Matches(text).Cast<Match>().FirstOrDefault(match => match.Groups["day"].Success || match.Groups["hour"].Success);
            var title = due == null ? text : text.Remove(due.Index, due.Length);
            foreach (var keyword in found)
            {
                title = Regex.Replace(title, Regex.Escape(keyword), string.Empty, RegexOptions.IgnoreCase);
            }
            // Strips spaces and ASCII or full-width colons and commas left at the ends once
            // keywords are removed.
            title = title.Trim(' ', ':', '：', ',', '，');
            if (due == null) return new RecognizedTask(title, null);

            // An absent day gives index -1, which Math.Max turns into today.
            var dueAt = DateTime.Today.AddDays(Math.Max(0, Array.IndexOf(new[] { "今天", "明天", "后天" }, due.Groups["day"].Value)));
            if (!due.Groups["hour"].Success) return new RecognizedTask(title, dueAt);

            var hour = int.Parse(due.Groups["hour"].Value);
            var period = due.Groups["period"].Value;
            // For example, 下午3点 gives 15, 中午1点 becomes 13, and 中午11点 stays 11.
            if (hour < 12 && (period == "下午" || period == "晚上" || (period == "中午" && hour < 11))) hour += 12;
            var minute = due.Groups["half"].Success ? 30 : due.Groups["minute"].Success ? int.Parse(due.Groups["minute"].Value) : 0;
            return new RecognizedTask(title, dueAt.AddHours(hour).AddMinutes(minute));
        }
    }
}
