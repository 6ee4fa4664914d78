/*
 * Shows a countdown after a profile is applied and reports through Keep whether the user confirmed
 * it. A one-second DispatcherTimer decrements the remaining seconds and closes the window at zero.
 * The Keep and Revert buttons and Esc stop the timer and close immediately. Keep starts false, so
 * a timeout, Revert, Esc or closing the window all leave it false.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using AdapterDiagnostics;

namespace NetShift.UI
{
    /// <summary>
    /// 应用配置后的倒计时确认窗口：N 秒内点「保留」则 Keep = true，
    /// 否则（超时 / 点「回滚」/ 按 Esc / 直接关闭）均视为回滚。
    /// 网卡 IP 切错往往会把自己的连接也切断，没人能保证切对 ——
    /// 这层兜底换来的安全感比省一步宝贵得多。
    /// </summary>
    public partial class RollbackWindow : Window
    {
        private readonly DispatcherTimer _timer = new DispatcherTimer();
        private int _left;

        /// <summary>true = 用户确认保留；false = 已回滚（超时也算）。</summary>
        public bool Keep { get; private set; }

        public RollbackWindow(string profileName, int seconds)
        {
            InitializeComponent();

            // The duration is clamped to 3–120 seconds: a request of 1 becomes 3, and 300 becomes
            // 120.
            _left = seconds < 3 ? 3 : seconds > 120 ? 120 : seconds;
            BodyText.Text = Localizer.TranslateFormat("Rollback_Body", new object[] { profileName ?? string.Empty });
            NumberText.Text = _left.ToString();
            CountdownText.Text = Localizer.TranslateFormat("Rollback_Countdown", new object[] { _left });

            _timer.Interval = TimeSpan.FromSeconds(1);
            _timer.Tick += Timer_Tick;

            Loaded += (s, e) =>
            {
                _timer.Start();
                // 让「保留」成为回车键的落点，倒计时窗口里回车最自然是认可当前配置
                KeepButton.Focus();
            };
            // Stopping on Closed covers closes that bypass the handlers below, such as the
            // title-bar button, so no tick runs after the window is gone.
            Closed += (s, e) => _timer.Stop();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            _left--;
            // With 3 seconds, the first two ticks show 2 and 1, and the third tick reaches 0 and
            // closes, so the window lasts the full duration.
            if (_left <= 0)
            {
                _timer.Stop();
                Keep = false;
                Close();
                return;
            }
            NumberText.Text = _left.ToString();
            CountdownText.Text = Localizer.TranslateFormat("Rollback_Countdown", new object[] { _left });
        }

        private void KeepButton_Click(object sender, RoutedEventArgs e)
        {
            Keep = true;
            _timer.Stop();
            Close();
        }

        private void RevertButton_Click(object sender, RoutedEventArgs e)
        {
            Keep = false;
            _timer.Stop();
            Close();
        }

        // Esc 显式回滚（而不走默认关闭路径），行为可预期
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Escape) return;
            e.Handled = true;
            Keep = false;
            _timer.Stop();
            Close();
        }
    }
}
