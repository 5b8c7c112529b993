/*
 * Tests that drive the status-check window through reflection on its private fields and its
 * InportData method, and press its buttons with PerformClick. A window comes either from ShownForm
 * on the test thread, or from RunProgram, which runs the real Main on an STA thread and reaches
 * the window from a timer once the loop is running. AnswerDialogs uses a WinForms timer that ticks
 * during a click to fill in and accept each dialog that opens. The query test starts the Gateway
 * assembly on a free loopback port and sets WAYBILL_GATEWAY_URL before creating the window.
 * Parallel runs are turned off because the tests share the clipboard, Application.OpenForms and
 * that environment variable.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GetExpressStatus.Tests
{
    public class FormTests
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Reads a private instance field by name. A misspelled name makes GetField return null,
        /// and the call then throws NullReferenceException.
        /// </summary>
        static T Get<T>(Form form, string field)
        {
            return (T)typeof(frmZtoStatusCheck).GetField(field, Private).GetValue(form);
        }

        static void Click(Form form, string button)
        {
            Get<Button>(form, button).PerformClick();
        }

        static string[] Column(Form form, int index)
        {
            // Every cell must hold a value, since a null Value would throw here; the tests expect
            // "" in cells that are empty.
            return Get<DataGridView>(form, "gridExpress").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[index].Value.ToString()).ToArray();
        }

        static string[] Row(Form form, int index)
        {
            return Get<DataGridView>(form, "gridExpress").Rows[index].Cells.Cast<DataGridViewCell>().Select(c => c.Value.ToString()).ToArray();
        }

        static void AddRows(Form form, params string[] lines)
        {
            // The lines are wrapped in an object[] so that InportData gets them as its one
            // string[] argument rather than as separate arguments.
            typeof(frmZtoStatusCheck).GetMethod("InportData", Private).Invoke(form, new object[] { lines });
        }

        static Form ShownForm()
        {
            Form form = new frmZtoStatusCheck();
            // PerformClick does nothing on a control that cannot be selected, so the window is
            // shown before any button is clicked.
            form.Show();
            return form;
        }

        // Runs the program's Main on a thread of its own and hands its window to inLoop once the
        // message loop runs; true when Main returns, that is when the program ends.
        static bool RunProgram(Action<Form> inLoop)
        {
            Thread thread = new Thread(() =>
            {
                // This timer belongs to the new thread, so it ticks only once Main's message loop
                // runs there; it stops itself so that inLoop runs once.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) => { timer.Stop(); inLoop(Application.OpenForms[0]); };
                timer.Start();
                // Main takes no parameters, so the arguments are null; the call blocks in
                // Application.Run until the window closes.
                typeof(frmZtoStatusCheck).Assembly.EntryPoint.Invoke(null, null);
            });
            // WinForms and its dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Returns false if Main is still running after 20 seconds.
            return thread.Join(20000);
        }

        // Answers each dialog that opens while action runs: the file name box gets path, then the
        // dialog's accept button is pressed. Returns the strings each dialog holds (a message box's text
        // among them), in the order the dialogs opened.
        static List<string> AnswerDialogs(string path, Action action)
        {
            List<string> seen = new List<string>();
            // The timer is on the calling thread, so its ticks arrive while a modal dialog opened
            // by action pumps that thread's messages.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                // The list is copied because accepting a dialog closes it, which changes OpenForms
                // during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (dialog is frmZtoStatusCheck || !dialog.Visible)
                        continue;
                    // Joins every private string field of the dialog with "|"; for a message box
                    // this includes its text, which the export test looks for.
                    seen.Add(string.Join("|", dialog.GetType().GetFields(Private).Select(f => f.GetValue(dialog)).OfType<string>()));
                    if (dialog.ActiveControl is TextBox || dialog.ActiveControl is ComboBox)
                        dialog.ActiveControl.Text = path;
                    // A dialog without an AcceptButton would make this throw inside the tick.
                    dialog.AcceptButton.PerformClick();
                }
            };
            timer.Start();
            action();
            // The timer is stopped so that it does not answer dialogs opened later by another
            // test.
            timer.Stop();
            return seen;
        }

        [Fact]
        public void Start_OpensTheWindowWithItsGridAndButtons()
        {
            bool visible = false;
            int columns = 0, buttons = 0;
            Assert.True(RunProgram(form =>
            {
                visible = form.Visible;
                columns = Get<DataGridView>(form, "gridExpress").Columns.Count;
                buttons = form.Controls.OfType<Button>().Count();
                form.Close();
            }));
            Assert.True(visible);
            Assert.Equal(8, columns);
            Assert.Equal(5, buttons);
        }

        [Fact]
        public void Exit_EndsTheProgram()
        {
            // Passes only if the exit button makes Main return within the 20 seconds.
            Assert.True(RunProgram(form => Click(form, "btnExit")));
        }

        [Fact]
        public void Import_AddsALineBeginningWith14DigitsAndSkipsOthers()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            // Of these five lines, only the first and last are expected to be kept. The 13-digit
            // line is too short, the empty line is skipped, and the "x" line does not begin with a
            // digit. "12345678901234 abc" keeps only its 14 digits.
            File.WriteAllText(path, "12345678901234 abc\r\n1234567890123\r\n\r\nx55555555555555\r\n22222222222222\r\n");
            using (Form form = ShownForm())
            {
                AnswerDialogs(path, () => Click(form, "btnInport"));
                Assert.Equal(new[] { "12345678901234", "22222222222222" }, Column(form, 0));
                Assert.Equal(new[] { "12345678901234", "", "", "", "", "", "", "" }, Row(form, 0));
            }
        }

        [Fact]
        public void CtrlV_InTheWindowAddsTheClipboardsNumbers()
        {
            Clipboard.SetText("33333333333333\n44444444444444");
            using (Form form = ShownForm())
            {
                KeyEventArgs ctrlV = new KeyEventArgs(Keys.Control | Keys.V);
                // Raises KeyDown on the query button through Control's protected OnKeyDown, so the
                // paste is tested while a button has the keys.
                typeof(Control).GetMethod("OnKeyDown", Private).Invoke(Get<Button>(form, "btnQuery"), new object[] { ctrlV });
                Assert.Equal(new[] { "33333333333333", "44444444444444" }, Column(form, 0));
            }
        }

        [Fact]
        public void Export_WritesTheGridAsCsvThenSaysSo()
        {
            using (Form form = ShownForm())
            {
                AddRows(form, "12345678901234");
                // The last cell is set directly to check that its text reaches the last CSV field.
                Get<DataGridView>(form, "gridExpress").Rows[0].Cells[7].Value = "已签收";
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv");
                List<string> dialogs = AnswerDialogs(path, () => Click(form, "btnExprot"));
                Assert.Equal(new[]
                {
                    "\"快递单号\",\"当前状态\",\"签收人\",\"所在站点\",\"最后操作时间\",\"操作员\",\"联系电话\",\"最新状态详情\"",
                    "\"'12345678901234\",\"\",\"\",\"\",\"\",\"\",\"\",\"已签收\""
                }, File.ReadAllLines(path));
                // A byte-order mark lets a spreadsheet read the Chinese text as UTF-8.
                Assert.Equal(new byte[] { 0xEF, 0xBB, 0xBF }, File.ReadAllBytes(path).Take(3));
                // The save dialog opens first and the success message box second.
                Assert.Equal(2, dialogs.Count);
                Assert.Contains("数据导出成功", dialogs[1]);
            }
        }

        [Fact]
        public void Query_FillsEachRowFromTheGatewaysNewestTrace()
        {
            // Listening on port 0 gets a free port from the system; the listener is stopped so the
            // gateway can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The gateway's loop never ends, so it runs on a background thread that does not keep
            // the test process alive.
            new Thread(() => Assembly.Load("Gateway").EntryPoint.Invoke(null, new object[] { new[] { port.ToString() } })) { IsBackground = true }.Start();
            // Polls up to 50 times at 100 ms intervals until the gateway accepts a connection;
            // after that, the SocketException is passed on.
            for (int tries = 0; ; tries++)
                try { new TcpClient("127.0.0.1", port).Close(); break; }
                catch (SocketException) when (tries < 50) { Thread.Sleep(100); }
            Environment.SetEnvironmentVariable("WAYBILL_GATEWAY_URL", "http://127.0.0.1:" + port + "/WayBill_GetDetail");
            using (Form form = ShownForm())
            {
                AddRows(form, "75100000000001", "75100000000003", "99999999999999");
                Click(form, "btnQuery");
                // The status and sign-for name come from the bill itself; the site, time,
                // operator, phone and description come from its newest trace, which the gateway
                // lists first.
                Assert.Equal(new[] { "75100000000001", "签收", "张三", "北京朝阳区", "2026-12-03 15:20:00", "赵刚", "13800000003", "快件已签收，签收人：张三" }, Row(form, 0));
                Assert.Equal("快件已签收，签收人：张三", Get<DataGridView>(form, "gridExpress").Rows[0].Cells[7].ToolTipText);
                Assert.Equal("代收", Row(form, 1)[1]);
                // The gateway has no such bill and answers with no traces, so every cell except
                // the number stays empty.
                Assert.Equal(new[] { "99999999999999", "", "", "", "", "", "", "" }, Row(form, 2));
            }
        }

        [Fact]
        public void Clear_EmptiesTheGrid()
        {
            using (Form form = ShownForm())
            {
                AddRows(form, "12345678901234");
                Click(form, "btnClear");
                Assert.Empty(Column(form, 0));
            }
        }
    }
}
