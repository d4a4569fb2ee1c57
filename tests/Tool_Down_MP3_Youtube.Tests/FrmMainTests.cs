/*
 * Drives the program's main window end to end from xUnit tests, the way a user would. A class
 * fixture starts a Python converter site on a free loopback port and publishes its address in
 * CONVERTER_SITE before any window opens. A static constructor starts one background STA thread
 * that runs the assembly's entry point once for each value added to starts, and releases ended
 * each time Main returns. Each test's constructor queues a start and waits for the visible
 * frmMain, and Dispose closes it and waits on ended, so runs never overlap. Helpers read private
 * controls by reflection, marshal reads and writes onto the UI thread with Invoke, and poll with
 * WaitUntil, which fails at once on any exception recorded from the UI thread.
 */
using DevComponents.DotNetBar;
using DownloadMP3Youtube;
using OpenQA.Selenium.Chrome;
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tool_Down_MP3_Youtube.Tests
{
    /// <summary>
    /// stubs/converter_site.py on a free port, with CONVERTER_SITE pointing at it
    /// </summary>
    public sealed class ConverterSite : IDisposable
    {
        /// <summary>
        /// The script's process, killed in Dispose once the test class has finished.
        /// </summary>
        private readonly Process site;

        public ConverterSite()
        {
            // Port 0 makes the OS choose a free port; the listener is stopped so the script can
            // bind that port itself.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // Climbs five directories from the test output folder to reach the script, so it
            // depends on how deep the build output sits.
            string script = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/converter_site.py"));
            site = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
            // Set before the first window starts, because the program reads the site's address
            // from this variable.
            Environment.SetEnvironmentVariable("CONVERTER_SITE", "http://127.0.0.1:" + port);
            // Polls until the script accepts connections, for up to WaitUntil's default of 60
            // seconds.
            FrmMainTests.WaitUntil(() =>
            {
                try { new TcpClient("127.0.0.1", port).Close(); return true; }
                catch (SocketException) { return false; }
            });
        }

        public void Dispose()
        {
            site.Kill();
        }
    }

    /// <summary>
    /// Each test starts the program through its Main, acts on the window as a user would, then closes it
    /// </summary>
    public class FrmMainTests : IClassFixture<ConverterSite>, IDisposable
    {
        private const string link = "https://www.youtube.com/watch?v=dQw4w9WgXcQ";
        /// <summary>
        /// Static so the UI thread's handler can set it and WaitUntil on the test thread can see
        /// it.
        /// </summary>
        private static Exception error; //Lỗi mà chương trình sẽ hiện ra
        /// <summary>
        /// Each added value makes the UI thread run Main once; the value itself is ignored.
        /// </summary>
        private static readonly BlockingCollection<bool> starts = new BlockingCollection<bool>();
        /// <summary>
        /// Released once each time Main returns; Dispose and the close test wait on it.
        /// </summary>
        private static readonly SemaphoreSlim ended = new SemaphoreSlim(0);
        private readonly frmMain form;

        /// <summary>
        /// One UI thread for the whole run, as a program has: each start runs Main on it again
        /// </summary>
        static FrmMainTests()
        {
            // Exceptions thrown on the UI thread's message loop are recorded here, so WaitUntil
            // can fail with them.
            Application.ThreadException += (s, e) => error = e.Exception;
            Thread ui = new Thread(() =>
            {
                // Blocks until a start is queued; starts is never completed, so the loop only ends
                // when the process exits, which IsBackground allows.
                foreach (bool start in starts.GetConsumingEnumerable())
                {
                    // Passes no arguments, matching an entry point without parameters, and returns
                    // only when the window's message loop ends.
                    typeof(frmMain).Assembly.EntryPoint.Invoke(null, null);
                    ended.Release();
                }
            });
            ui.IsBackground = true;
            // WinForms, the clipboard and the common dialogs need a single-threaded apartment.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        public FrmMainTests(ConverterSite site)
        {
            starts.Add(true);
            WaitUntil(() => Application.OpenForms.OfType<frmMain>().Any(f => f.Visible));
            // Single relies on Dispose having waited for the previous test's window to close.
            form = Application.OpenForms.OfType<frmMain>().Single();
        }

        public void Dispose()
        {
            // The window is already disposed when the test closed it itself.
            if (!form.IsDisposed)
            {
                form.Invoke((Action)form.Close);
            }
            // Waiting for Main to return keeps the next test from finding the old window.
            Assert.True(ended.Wait(TimeSpan.FromSeconds(30)), "the window did not close");
        }

        internal static void WaitUntil(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The error is checked on each pass so a UI exception fails the test at once instead
            // of after the timeout.
            while (!done())
            {
                Assert.Null(error);
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(50);
            }
        }

        private T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name on the object's runtime type.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private T Control<T>(string name)
        {
            // Only the field reference is read here; reads of control properties go through Ui.
            return Field<T>(form, name);
        }

        private T Ui<T>(Func<T> read)
        {
            // Invoke runs the delegate synchronously on the form's UI thread and hands back its
            // result.
            return (T)form.Invoke(read);
        }

        private void Ui(Action act)
        {
            form.Invoke(act);
        }

        /// <summary>
        /// Clicks Get, checks the status while converting, waits for "Thành công" and returns the QR file
        /// </summary>
        private string Get()
        {
            Ui(() => Control<ButtonX>("btnGet").PerformClick());
            // Checked right after the click returns, so the handler must set this status before
            // the conversion completes.
            Assert.Equal("Đang chuyển đổi", Ui(() => Control<LabelX>("lblTrangThai1").Text));
            Assert.True(Ui(() => Control<ProgressBar>("progressBarLoading").Visible));
            WaitUntil(() => Ui(() => Control<LabelX>("lblTrangThai1").Text) == "Thành công");
            Assert.Equal(Color.Green, Ui(() => Control<LabelX>("lblTrangThai1").ForeColor));
            Assert.True(Ui(() => Control<ButtonX>("btnDownload").Enabled));
            PictureBox picQR = Control<PictureBox>("picQR");
            // Waits for a 150-pixel-wide image, since the QR code appears after the status
            // changes.
            WaitUntil(() => Ui(() => picQR.Visible && picQR.Image != null && picQR.Image.Width == 150));
            return Ui(() => picQR.ImageLocation);
        }

        /// <summary>
        /// The MP3 link of the success page
        /// </summary>
        private string Mp3Link()
        {
            // Reads the href of the element with id downloadq on the page the form's ChromeDriver
            // has open.
            return Ui(() => Control<ChromeDriver>("chrome").FindElementById("downloadq").GetAttribute("href"));
        }

        /// <summary>
        /// Waits for a window of the program: a dialog or a message box
        /// </summary>
        private static Form WaitForWindow(Func<Form, bool> match)
        {
            Form found = null;
            // The assignment inside the predicate keeps the matching window, and only visible
            // windows count.
            WaitUntil(() => (found = OpenWindows().FirstOrDefault(f => match(f) && f.Visible)) != null);
            return found;
        }

        private static Form[] OpenWindows()
        {
            return Application.OpenForms.Cast<Form>().ToArray();
        }

        private static bool IsMessageBox(Form window)
        {
            // Compared by type name, as message boxes are matched as Forms of a type named
            // MessageBoxForm.
            return window.GetType().Name == "MessageBoxForm";
        }

        /// <summary>
        /// Opens the Download split button's drop-down by its arrow part
        /// </summary>
        private ContextMenuStrip OpenDownloadDropDown()
        {
            ButtonX btnDownload = Control<ButtonX>("btnDownload");
            MethodInfo onMouseDown = typeof(ButtonX).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            // X is Width minus 5, inside the 18-pixel arrow strip, so ButtonX opens its menu
            // instead of clicking; for a 100-pixel button, 95 is at least 82.
            Ui(() => onMouseDown.Invoke(btnDownload, new object[] { new MouseEventArgs(MouseButtons.Left, 1, btnDownload.Width - 5, 5, 0) }));
            // Read after the press because a new menu is built on every arrow press.
            ContextMenuStrip menu = Field<ContextMenuStrip>(btnDownload, "subItemsMenu");
            Assert.True(Ui(() => menu.Visible));
            return menu;
        }

        private static bool Running(int pid)
        {
            return Process.GetProcesses().Any(p => p.Id == pid);
        }

        private static Control[] AllControls(Control parent)
        {
            // Flattens the tree depth first, each control before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c))).ToArray();
        }

        /// <summary>
        /// Answers the save dialog with a file name, or cancels it when there is none
        /// </summary>
        private void AnswerSaveDialog(string fileName)
        {
            Form dialog = WaitForWindow(f => f.Text == "Save As");
            Control[] controls = AllControls(dialog);
            dialog.Invoke((Action)(() =>
            {
                if (fileName != null)
                {
                    // The exact ComboBox type and DropDown style pick the editable file name box
                    // among the dialog's combo boxes.
                    controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                }
                controls.OfType<Button>().Single(b => b.Text == (fileName != null ? "Save" : "Cancel")).PerformClick();
            }));
        }

        /// <summary>
        /// Reads a message box's text and presses its button
        /// </summary>
        private string AnswerMessage(Form message)
        {
            // Read before the button is pressed, since pressing it closes the box.
            string text = Field<string>(message, "msgbox_text");
            message.Invoke((Action)(() => AllControls(message).OfType<Button>().First().PerformClick()));
            return text;
        }

        [Fact]
        public void Start_ShowsWindowWithProgressDownloadAndTimeHidden()
        {
            Assert.Equal("Get MP3 Youtube", Ui(() => form.Text));
            Assert.False(Ui(() => Control<ProgressBar>("progressBarLoading").Visible));
            Assert.False(Ui(() => Control<ButtonX>("btnDownload").Enabled));
            Assert.False(Ui(() => Control<Panel>("pnTime").Visible));
        }

        [Fact]
        public void ThoiGian_TickShowsAndUntickHidesTimePanel()
        {
            CheckBox chkThoiGian = Control<CheckBox>("chkThoiGian");
            Ui(() => chkThoiGian.Checked = true);
            Assert.True(Ui(() => Control<Panel>("pnTime").Visible));
            Ui(() => chkThoiGian.Checked = false);
            Assert.False(Ui(() => Control<Panel>("pnTime").Visible));
        }

        [Fact]
        public void ClickOnForm_PastesYoutubeLinkFromClipboardOnly()
        {
            // Calls the form's protected OnClick directly, standing for a click on the window.
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Ui(() => Clipboard.SetText(link));
            Ui(() => onClick.Invoke(form, new object[] { EventArgs.Empty }));
            Assert.Equal(link, Ui(() => Control<TextBox>("txtLink").Text));

            // A link that is not YouTube must leave the text box unchanged.
            Ui(() => Clipboard.SetText("https://example.com/song"));
            Ui(() => onClick.Invoke(form, new object[] { EventArgs.Empty }));
            Assert.Equal(link, Ui(() => Control<TextBox>("txtLink").Text));
        }

        [Fact]
        public void DownloadDropDown_ShowsIdmItemWithIcon()
        {
            // Enabled by hand because no conversion has run yet.
            Ui(() => Control<ButtonX>("btnDownload").Enabled = true);
            ContextMenuStrip menu = OpenDownloadDropDown();
            ToolStripItem item = Ui(() => menu.Items.Cast<ToolStripItem>().Single());
            Assert.Equal("Download Với IDM", Ui(() => item.Text));
            Assert.NotNull(Ui(() => item.Image));
            Ui(() => menu.Close());
        }

        [Theory]
        [InlineData("rad128Kbps", 128)]
        [InlineData("rad192Kbps", 192)]
        [InlineData("rad256Kbps", 256)]
        [InlineData("rad320Kbps", 320)]
        public void Get_WholeVideoAtEachBitrate_ShowsQrNamedFromTitle(string radio, int kbps)
        {
            Ui(() => Control<TextBox>("txtLink").Text = link);
            Ui(() => Control<RadioButton>(radio).Checked = true);
            string qr = Get();
            Assert.Equal("YouTube dQw4w9WgXcQ - " + kbps + " kbps.png", Path.GetFileName(qr));
            Assert.Equal("QR", Path.GetFileName(Path.GetDirectoryName(qr)));
            using (Bitmap picture = new Bitmap(qr))
            {
                Assert.Equal(new Size(150, 150), picture.Size);
                // Sorts all 22,500 pixels into bright and dark; two classes mean the code has both
                // light and dark modules.
                Assert.Equal(2, Enumerable.Range(0, 150 * 150).Select(i => picture.GetPixel(i % 150, i / 150).GetBrightness() > 0.5f).Distinct().Count());
            }
            Assert.EndsWith("bitrate=" + kbps, Mp3Link());
        }

        [Fact]
        public void Get_CutFromTo_SendsBothTimes()
        {
            Ui(() => Control<TextBox>("txtLink").Text = link);
            Ui(() => Control<CheckBox>("chkThoiGian").Checked = true);
            // Six digits become 00:00:05 in the expected file name.
            Ui(() => Control<MaskedTextBox>("txtTu").Text = "000005");
            Ui(() => Control<MaskedTextBox>("txtDen").Text = "000020");
            string qr = Get();
            Assert.Equal("YouTube dQw4w9WgXcQ - 128 kbps (00:00:05 - 00:00:20).png", Path.GetFileName(qr));
            byte[] mp3 = new WebClient().DownloadData(Mp3Link());
            // 15,000 / 24 is 625 frames, times 384 bytes gives 240,000 bytes.
            Assert.Equal(15 * 1000 / 24 * 384, mp3.Length); // 15 s of 24 ms frames, 384 bytes each at 128 kbps
        }

        [Fact]
        public void Get_EmptyLink_DoesNothingFurther()
        {
            Ui(() => Control<ButtonX>("btnGet").PerformClick());
            // Gives any background work time to start before checking that nothing did.
            Thread.Sleep(2000);
            Assert.Equal("Đang xử lý", Ui(() => Control<LabelX>("lblTrangThai1").Text));
            Assert.Null(Control<ChromeDriver>("chrome"));
            Assert.False(Ui(() => Control<System.Windows.Forms.Timer>("timerConvert").Enabled));
        }

        [Fact]
        public void GetTwiceThenClose_EndsEachChromeSession()
        {
            Ui(() => Control<TextBox>("txtLink").Text = link);
            Get();
            ChromeDriver first = Control<ChromeDriver>("chrome");
            int firstDriver = Control<ChromeDriverService>("chromeServer").ProcessId;
            Get();
            ChromeDriver second = Control<ChromeDriver>("chrome");
            int secondDriver = Control<ChromeDriverService>("chromeServer").ProcessId;
            // After the second Get, the first session is ended and its driver process is gone.
            Assert.Null(first.SessionId);
            Assert.False(Running(firstDriver));
            Ui(() => form.Close());
            Assert.True(ended.Wait(TimeSpan.FromSeconds(30)));
            // Released again so Dispose, which skips Close on the disposed window, still finds
            // ended signalled.
            ended.Release();
            Assert.Null(second.SessionId);
            Assert.False(Running(secondDriver));
            Assert.Null(error);
        }

        [Fact]
        public void Download_CancelSavesNothing_SaveWritesWholeMp3AndSaysSo()
        {
            string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mp3");
            Ui(() => Control<TextBox>("txtLink").Text = link);
            Ui(() => Control<RadioButton>("rad192Kbps").Checked = true);
            Get();
            byte[] served = new WebClient().DownloadData(Mp3Link());
            ButtonX btnDownload = Control<ButtonX>("btnDownload");

            // BeginInvoke, because the save dialog is modal and a synchronous Invoke would not
            // return until it closed.
            form.BeginInvoke((Action)btnDownload.PerformClick);
            AnswerSaveDialog(null);
            // Leaves time for any write or message box that cancelling should not cause.
            Thread.Sleep(2000);
            Assert.False(File.Exists(local));
            Assert.DoesNotContain(OpenWindows(), IsMessageBox);

            form.BeginInvoke((Action)btnDownload.PerformClick);
            AnswerSaveDialog(local);
            Form message = WaitForWindow(IsMessageBox);
            Assert.Equal(served, File.ReadAllBytes(local));
            // The high nibble of the third byte of the first MPEG frame header holds the bitrate
            // index, so this also shows the file begins with a frame header.
            Assert.Equal(0xB0, served[2] & 0xF0); // bitrate index 11: 192 kbps
            Assert.Equal("Download", message.Text);
            Assert.Equal("Tải thành công", AnswerMessage(message));
            // Gives the pressed message box time to close.
            Thread.Sleep(1000);
            Assert.DoesNotContain(OpenWindows(), IsMessageBox);
            File.Delete(local);
        }
    }
}
