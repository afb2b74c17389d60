using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace TodoTool
{
    public class OfficeTaskRecognizerTests
    {
        /// <summary>
        /// Each call builds a fresh recognizer, and every text goes in as message id 1 from the
        /// dingtalk source.
        /// </summary>
        static List<string> Found(bool isOwnMessage, params string[] texts)
        {
            var found = new List<string>();
            var recognizer = new OfficeTaskRecognizer(new[] { "待办", "todo" }, new[] { "张三" });
            recognizer.CandidateFound += (sourceId, messageId, title, dueAt) => found.Add(title + "|" + dueAt);
            foreach (var text in texts)
            {
                recognizer.HandleText("dingtalk", "1", text, isOwnMessage);
            }
            return found;
        }

        [Fact]
        public void KeywordMessageGivesTitleAndDueTime()
        {
            Assert.Equal(new[] { "提交周报|" + DateTime.Today.AddDays(1).AddHours(15).AddMinutes(30) }, Found(false, "待办 明天下午3点半 请提交周报"));
        }

        [Fact]
        public void MentionWithActionGivesAssignment()
        {
            Assert.Equal(new[] { "整理一下会议纪要|" }, Found(false, "@张三 麻烦整理一下 会议纪要"));
        }

        [Fact]
        public void IgnoredMessagesGiveNothing()
        {
            Assert.Empty(Found(true, "待办 提交周报"));
            // Covers a keyword inside a longer word, a bare time, a 300-character title, a
            // greeting mention, a mention of another name and a keyword alone.
            Assert.Empty(Found(false, "全部待办", "12:30", "待办 " + new string('x', 300), "@张三 你好", "@李四 整理会议纪要", "待办"));
        }

        [Fact]
        public void DuePhrasesGiveDueTimes()
        {
            var today = DateTime.Today;
            Assert.Equal(
                new[] { "整理发票|" + today.AddDays(2), "更新日报|" + today.AddHours(20).AddMinutes(30), "回复客户|" + today.AddHours(18), "订餐|" + today.AddHours(13), "fix login|" },
                Found(false, "待办：后天 整理发票", "待办 晚上8点半 更新日报", "TODO: 今天18:00 回复客户", "待办 中午1点 订餐", "todo fix login"));
        }
    }
}
