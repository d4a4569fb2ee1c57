using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;


namespace DownloadMP3Youtube
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created once here and replaced in DisposeAll, so every ChromeDriver started by Get runs
        /// on a service that has not been disposed yet.
        /// </summary>
        private ChromeDriverService chromeServer = ChromeDriverService.CreateDefaultService();
        private ChromeDriver chrome;
        private ChromeOptions chromeOption;
        private string converterSite = Environment.GetEnvironmentVariable("CONVERTER_SITE") ?? "https://www.onlinevideoconverter.com"; //Website chuyển đổi
        public frmMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Load Form 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // Download stays disabled until a conversion reaches the success page, and the time
            // panel shows only while the checkbox is ticked.
            progressBarLoading.Visible = false;
            btnDownload.Enabled = false;
            pnTime.Visible = false;
        }
         
        /// <summary>
        /// Xử lý chính nhấn nút Get
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGet_Click(object sender, EventArgs e)
        {
            // Quits any Chrome session left from the previous Get, so each conversion starts in a
            // fresh browser.
            DisposeAll();
            lblTrangThai1.ForeColor = System.Drawing.Color.Red;
            lblTrangThai1.FontBold = true;
            lblTrangThai1.Text = "Đang xử lý";
            picQR.Visible = false;
            progressBarLoading.Visible = false;
            btnDownload.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
                    //Kiểm tra xem textbox có rỗng hay không
                    if (txtLink.Text == "")
                    {
                        return;
                    }
                    //Lấy dữ liệu trên form trước khi tạo Thread, vì Thread không được đọc control của form
                    string link = txtLink.Text.Trim();
                    // 256 is the fallback when no other button is checked; these four values must
                    // match the branches in both convert methods.
                    int bitrate = rad128Kbps.Checked ? 128 : rad192Kbps.Checked ? 192 : rad320Kbps.Checked ? 320 : 256;
                    //Nếu checkbox cho phép cắt thời gian
                    if (chkThoiGian.Checked == true)
                    {
                        // With the "00:00:00" mask these are passed as hh:mm:ss, colons included,
                        // and typed as-is into the site's time fields.
                        string timeFrom = txtTu.Text, timeTo = txtDen.Text;
                        //Tạo Thread để xử lý MP3
                        Thread t = new Thread(() =>
                    {
                        ConvertWebAtTime(link, bitrate, timeFrom, timeTo);
                    });
                        t.Start(); //Bắt đầu
                        // Join blocks the UI thread until the form on the page is filled and
                        // submitted, so chrome is assigned before the timer starts reading
                        // chrome.Url.
                        t.Join(); //Hoàn thành Thread
                        progressBarLoading.Visible = true; //Hiện loading
                        lblTrangThai1.ForeColor = System.Drawing.Color.Blue; //Hiện chữ màu xanh để biết đang xử lý
                        lblTrangThai1.FontBold = true;
                        lblTrangThai1.Text = "Đang chuyển đổi";
                        // The timer polls for the success page every 2 s until it appears.
                        timerConvert.Interval = 2000; //Delay 2s vì cần cắt 
                        timerConvert.Start();
                    }
                    else
                    {
                        //Tạo Thread để xử lý MP3
                        Thread t = new Thread(() =>
                    {
                        ConvertWebNotTime(link, bitrate);
                    });
                        t.Start();
                        t.Join();
                        progressBarLoading.Visible = true;
                        lblTrangThai1.ForeColor = System.Drawing.Color.Blue;
                        lblTrangThai1.FontBold = true;
                        lblTrangThai1.Text = "Đang chuyển đổi";
                        timerConvert.Interval = 1000; //Delay 1s vì đây là tự động tải và hiện kết quả
                        timerConvert.Start();
                    }
        }

        /// <summary>
        /// Xử lý không cắt thời gian
        /// </summary>
        /// <param name="link">Link Youtube</param>
        /// <param name="bitrate">Chất lượng MP3 (Kbps)</param>
        private void ConvertWebNotTime(string link, int bitrate)
        {
            chromeServer.HideCommandPromptWindow = true; //Ẩn cmd khi xử lý qua chrome
            chromeOption = new ChromeOptions();
            chromeOption.AddArgument("headless"); //Chạy Chrome ẩn
            chromeOption.AddArgument("disable-infobars");
            // Kept in a field because the timer, both download buttons and DisposeAll use this
            // same session later.
            chrome = new ChromeDriver(chromeServer, chromeOption); //Mở Chrome
            chrome.Navigate().GoToUrl(converterSite + "/youtube-converter"); //Đi đến website này
            chrome.FindElementById("texturl").SendKeys(link); //Chèn Link Youtube
            chrome.FindElementById("select_main").Click(); //Nhấn định dạng xuất tải về
            // Picks MP3 by its position in the menu, so a change in the site's list order picks a
            // different format.
            chrome.FindElementByXPath(@"//*[@id=""select_main""]/div/ul[1]/li[2]/a").Click(); //Chọn MP3
            chrome.FindElementById("advanced-options-link").Click(); //Mở tùy chọn nâng cao
            Thread.Sleep(2000); //Delay 2s vì đợi tùy chọn nâng cao tải
            chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]").Click(); //Bắt đầu nhấn tùy chọn chất lượng bitrate mp3 
            // The site lists bitrates as 320, 256, 192, 128, which map to li[1] through li[4].
            if (bitrate == 128)
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[4]/a").Click();//Nhấn MP3 chất lượng 128kbps

            }
            else if (bitrate == 192)
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[3]/a").Click();// Nhấn MP3 chất lượng 192kbps

            }
            else if (bitrate == 320)
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[1]/a").Click();//Nhấn MP3 chất lượng 320kbps
            }
            else
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[2]/a").Click();// Nhấn MP3 chất lượng 256kbps
            }
            // Starting the conversion makes the page navigate to the success URL the timer is
            // waiting for.
            chrome.FindElementByClassName("start-button").Click(); //Nhấn Bắt đầu
        }

        /// <summary>
        /// Xử lý có cắt thời gian
        /// </summary>
        /// <param name="link">Link Youtube</param>
        /// <param name="bitrate">Chất lượng MP3 (Kbps)</param>
        /// <param name="timeFrom">Thời gian bắt đầu cắt</param>
        /// <param name="timeTo">Thời gian kết thúc cắt</param>
        private void ConvertWebAtTime(string link, int bitrate, string timeFrom,string timeTo)
        {
            chromeServer.HideCommandPromptWindow = true;
            chromeOption = new ChromeOptions();
            chromeOption.AddArgument("--headless"); //Chạy Chrome ẩn
            chromeOption.AddArgument("--disable-infobars");
            chrome = new ChromeDriver(chromeServer, chromeOption); //Mở Chrome
            chrome.Navigate().GoToUrl(converterSite + "/youtube-converter");//Đi đến website
            chrome.FindElementById("texturl").SendKeys(link); //Chèn Link Youtube
            chrome.FindElementById("select_main").Click(); //Nhấn định dạng xuất tải về
            chrome.FindElementByXPath(@"//*[@id=""select_main""]/div/ul[1]/li[2]/a").Click(); //Chọn MP3
            chrome.FindElementById("advanced-options-link").Click(); //Mở tùy chọn nâng cao
            Thread.Sleep(2000);
            chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]").Click();// Bắt đầu nhấn tùy chọn chất lượng bitrate mp3 
            if (bitrate == 128)
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[4]/a").Click();//Nhấn MP3 chất lượng 128kbps
            }
            else if (bitrate == 192)
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[3]/a").Click();// Nhấn MP3 chất lượng 192kbps

            }
            else if (bitrate == 320)
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[1]/a").Click();//Nhấn MP3 chất lượng 320kbps
            }
            else
            {
                chrome.FindElementByXPath(@"//*[@id=""audioBitrate""]/div/ul/li[2]/a").Click();//Nhấn MP3 chất lượng 256kbps
            }
            // The cut option has to be switched on before the time-from field takes input.
            chrome.FindElementByXPath(@"//*[@id=""advancedoptions""]/ul/li[3]/div[1]/div[2]/div/label/b").Click(); //Nhấn checkbox cắt thời gian
            /*Cần phải dùng IWebElement
            Dùng SendKeys khi trong trường hợp MaskedTextbox (Dùng SendKeys : textbox.SendKeys(text) : là gọi sẵn)*/
            IWebElement TimeFrom = chrome.FindElementByClassName("time-from");
            // Click gives the masked field focus so the typed digits land in it.
            TimeFrom.Click();
            TimeFrom.SendKeys(timeFrom);
            chrome.FindElementByXPath(@"//*[@id=""advancedoptions""]/ul/li[3]/div[2]/div[2]/div/label/b").Click();//Nhấn vào khu vực checkbox cắt thời gian đến khác
            IWebElement TimeTo = chrome.FindElementByClassName("time-to");
            TimeTo.Click();
            TimeTo.SendKeys(timeTo);
            chrome.FindElementByClassName("start-button").Click();
            
        }
        /// <summary>
        /// Xử lý chính khi đã xử lý xong MP3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerConvert_Tick(object sender, EventArgs e)
        {
            //Nếu URL trả về trang thành công thì mới xử lý
            if (chrome.Url == converterSite + "/success")
            {               
                // Stopped first so a later tick cannot run this block a second time while it is
                // still working.
                timerConvert.Stop(); //Dừng timer
                timerConvert.Dispose();
                Cursor = Cursors.Default; //Cho chuột về bình thường

                /*Trước hết cần lấy Title của MP3 đã thu về 
                lưu ý không được chứa ký tự đặc biệt tên file vì khi lưu tên file sẽ không được*/
                string nameMp3 = chrome.FindElementByXPath(@"//*[@id=""stepProcessEnd""]/div[1]/div/div[1]/div/div/div/div/div[1]/div[2]/p[1]/b/a").GetAttribute("title");
                // For example "A | B" becomes "A - B".
                nameMp3 = nameMp3.Replace('|', '-');
                // Every character Windows rejects in a file name becomes '-', e.g. "a/b:c" becomes
                // "a-b-c", so the title can serve as the PNG name.
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    nameMp3 = nameMp3.Replace(c, '-');
                }

                progressBarLoading.Visible = false; //Tắt loading circle

                lblTrangThai1.ForeColor = System.Drawing.Color.Green; //Hiện chữ thành công
                lblTrangThai1.FontBold = true;
                lblTrangThai1.Text = "Thành công";
                btnDownload.Enabled = true;
                
                /* Sử dụng Bitmap để lấy hình ảnh debug và lely về mã QR Code */
                IWebElement ele = chrome.FindElementByXPath(@"//*[@id=""stepProcessEnd""]/div[1]/div/div[1]/div/div/div/div/div[3]/div/a/img");
                // Size and location are in page pixels, which is the same space as the screenshot
                // they are used to crop.
                int width = ele.Size.Width;
                int heigth = ele.Size.Height;
                int X = ele.Location.X;
                int Y = ele.Location.Y;
                DirectoryInfo dir = new DirectoryInfo(Path.Combine(Application.StartupPath, "QR"));
                if (!dir.Exists)
                {
                    dir.Create();
                    dir.Refresh(); //Cập nhật lại thông tin thư mục vừa tạo
                }
                // Made visible while the files are written; it is set back to Hidden after the QR
                // image is saved.
                dir.Attributes = FileAttributes.Normal;
                // The rectangle must lie inside the screenshot; Bitmap.Clone throws otherwise.
                Rectangle cropScreen = new Rectangle(X, Y, width, heigth);
                // The full page is saved to a temporary file, loaded, cropped to the QR image,
                // then saved under the song title.
                chrome.GetScreenshot().SaveAsFile(Path.Combine(dir.FullName, "Test.png"), ScreenshotImageFormat.Png);
                Bitmap bit = new Bitmap(Path.Combine(dir.FullName, "Test.png"));
                var cloneBit = bit.Clone(cropScreen, bit.PixelFormat);
                cloneBit.Save(Path.Combine(dir.FullName, nameMp3 + ".png"));
                // The Bitmap keeps its source file locked, so it has to be disposed before
                // Test.png can be deleted.
                bit.Dispose();
                File.Delete(Path.Combine(dir.FullName, "Test.png"));
                picQR.Visible = true;
                picQR.ImageLocation = Path.Combine(dir.FullName, nameMp3 + ".png");//Lấy đường dẫn hình mã QR
                dir.Attributes = FileAttributes.Hidden;
            }
        }
        /// <summary>
        /// Xử lý tải bài nhạc MP3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // The download anchor's href is the direct MP3 address.
            IWebElement ele = chrome.FindElementByXPath(@"//*[@id=""downloadq""]"); //Lấy thẻ a href link tải MP3
            string url = ele.GetAttribute("href"); //Lấy link MP3;
            SaveFileDialog saveMp3 = new SaveFileDialog();
            saveMp3.Filter = "MP3|*.mp3";
            string local = ""; //Đường dẫn lưu
            if (saveMp3.ShowDialog() == DialogResult.OK) //Nếu nhấn Save
            {
                local = saveMp3.FileName; //Lấy đường dẫn file lưu
            }
            // Cancelling the dialog leaves the path empty, and nothing is downloaded.
            if (string.IsNullOrEmpty(local))
            {
                return;
            }
            /* Cái này là để Download không bị đơ
             Nếu mở trực tiếp thì trong lúc download sẽ không mở app khác được 
             (DownloadFileAsync chỉ là Async thôi nên vẫn Download được bình thường, 
             nên chắc mấy ket tài nhiều)
             thế là dùng Thread luôn cho chắc độ  :)*/
            Thread t = new Thread(() =>
            {
                DownLoadFile(url, local);
            });
            // Not joined, so the form stays usable while the file downloads.
            t.Start();
        }
        /// <summary>
        /// Tải MP3
        /// </summary>
        /// <param name="url">Đường dẫn MP3</param>
        /// <param name="local">Đường dẫn lưu</param>
        private void DownLoadFile(string url, string local)
        {
            WebClient wc = new WebClient();
            wc.DownloadFileAsync(new Uri(url), local);
            wc.DownloadProgressChanged += Wc_DownloadProgressChanged; //Tạo sự kiện Progress
        }
        /// <summary>
        /// Hiện kết quả khi download thành công xong
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 100)
            {

                MessageBox.Show("Tải thành công", "Download");
            }
        }
        /// <summary>
        /// Gửi Link đến IDM
        /// </summary>
        /// <param name="url">Đường dẫn gửi đến IDM</param>
        private void SentLinkToIDM(string url)
        {
            //Kiểm tra có tồn tại IDM Install không?
            bool exitstIDM = Directory.Exists(@"C:\Program Files\Internet Download Manager");
            bool exitstIDM32 = Directory.Exists(@"C:\Program Files (x86)\Internet Download Manager");
            // When both folders exist, the 64-bit location is used.
            if (exitstIDM | exitstIDM32)
            {
                if (exitstIDM)
                {
                    // The URL is quoted so it reaches the program as a single argument.
                    Process.Start(@"C:\Program Files\Internet Download Manager\IDMan.exe", "/d \"" + url + "\"");
                }
                else
                {
                    Process.Start(@"C:\Program Files (x86)\Internet Download Manager\IDMan.exe", "/d \"" + url + "\"");
                }
                   
            }
            else
            {
                MessageBox.Show("Please install Internet Download Manager " + Process.Start("https://www.internetdownloadmanager.com/download.html"));
            }
        }
        private void buttonItem1_Click(object sender, EventArgs e)
        {
            IWebElement ele = chrome.FindElementByXPath(@"//*[@id=""downloadq""]"); //Lấy thẻ a href link tải MP3
            string url = ele.GetAttribute("href"); //Lấy link MP3
            SentLinkToIDM(url);
        }

        /*Nhấn vào form sẽ lấy URL Youtube đang có trong Clipboard*/
        private void frmMain_Click(object sender, EventArgs e)
        {
            string url = Clipboard.GetText();
            if (url.Contains("https://www.youtube.com"))
            {
                txtLink.Text = url;
            }
        }

        private void DisposeAll()
        {

            // IsRunning is true only after a ChromeDriver has started this service; before the
            // first Get nothing needs closing.
            if (chromeServer.IsRunning == true)
            {
                chrome.Quit(); //Đóng Chrome trước khi dừng ChromeDriver
                chromeServer.Dispose();
                chromeServer = ChromeDriverService.CreateDefaultService(); //ChromeDriver đã Dispose không chạy lại được, tạo mới cho lần sau
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes Chrome and the driver so no headless process is left running after the form
            // closes.
            DisposeAll();
        }

        private void chkThoiGian_CheckedChanged(object sender, EventArgs e)
        {
            if (chkThoiGian.Checked == true)
            {
                pnTime.Visible = true;
            }
            else
            {
                pnTime.Visible = false;
            }
        }
    }
}
