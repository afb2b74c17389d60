/*
 * Runs the program's entry point with redirected standard input and output and checks the printed
 * lines. Lark and WXWork lines map to feishu and wecom, while the Notepad line prints nothing.
 */
using System;
using System.IO;
using Xunit;

namespace TodoTool
{
    public class ProgramTests
    {
        [Fact]
        public void MainPrintsCandidatesFromStandardInput()
        {
            var output = new StringWriter();
            Console.SetIn(new StringReader("Lark\t待办 明天下午3点 提交周报\nWXWork\t@张三 请确认 合同\nNotepad\t待办 记账\n"));
            Console.SetOut(output);

            typeof(Program).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "待办", "张三" } });

            var due = DateTime.Today.AddDays(1).AddHours(15).ToString("yyyy-MM-dd HH:mm");
            Assert.Equal("feishu\t提交周报\t" + due + Environment.NewLine + "wecom\t确认合同\t" + Environment.NewLine, output.ToString());
        }
    }
}
