/*
 * Shows the current time in a label, redrawn once a second by a dispatcher timer, and raises 日付変更
 * when the calendar date changes between ticks. The constructor sets the default format, starts
 * the timer and draws the first text at once, so the label is never blank before the first tick.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Quarolia.タイムカード管理.UIコントロール
{
    /// <summary>
    /// 時計.xaml の相互作用ロジック
    /// </summary>
    public partial class 時計 : Label
    {
        #region イベント

        /// <summary>
        /// Raised from the timer tick, once per change, on the first tick whose DateTime.Today
        /// differs from 表示中の日付.
        /// </summary>
        public event EventHandler<EventArgs> 日付変更;

        #endregion

        #region メンバ

        /// <summary>
        /// Passed to DateTime.ToString; a new value shows on the next tick.
        /// </summary>
        public string フォーマット { get; set; }

        private DispatcherTimer タイマー;

        private DateTime 表示中の日付 = DateTime.Today;

        #endregion

        #region コンストラクタ/デストラクタ

        public 時計()
        {
            InitializeComponent();
            フォーマット = "H:mm:ss";
            タイマーを初期化する();
            日付を表示する();
        }

        #endregion

        #region メソッド

        private void タイマーを初期化する()
        {
            タイマー = new DispatcherTimer();
            タイマー.Interval = TimeSpan.FromSeconds(1);
            タイマー.Tick += new EventHandler(タイマー_Tick);
            タイマー.Start();
        }

        public void 日付を表示する()
        {
            this.Content = DateTime.Now.ToString(フォーマット);
        }

        #endregion

        #region イベントハンドラ

        private void タイマー_Tick(object sender, EventArgs e)
        {
            日付を表示する();
            if (DateTime.Today != 表示中の日付)
            {
                表示中の日付 = DateTime.Today;
                if (日付変更 != null)
                {
                    日付変更(this, new EventArgs());
                }
            }
        }

        #endregion
    }
}
