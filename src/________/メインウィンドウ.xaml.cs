/*
 * Main window code-behind that loads the employee record from an XML file when the window is
 * constructed, or starts an empty record if the file is absent, and writes the record back when
 * the window closes. The clock-in and clock-out buttons pass the current time to the record and
 * then refresh the view, as does the clock's date-change event. Choosing a day in the list shows
 * that day's report document in the editor.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Serialization;
using Quarolia.タイムカード管理.モデル;

namespace Quarolia.タイムカード管理
{
    /// <summary>
    /// メインウィンドウ.xaml の相互作用ロジック
    /// </summary>
    public partial class メインウィンドウ : Window
    {
        /// <summary>
        /// A relative path, so the file is resolved against the process's current working
        /// directory.
        /// </summary>
        const string 保存ファイル = "従業員.xml";

        readonly XmlSerializer シリアライザ = new XmlSerializer(typeof(従業員));

        readonly 従業員 従業員;

        public メインウィンドウ()
        {
            InitializeComponent();
            if (File.Exists(保存ファイル))
            {
                using (var ストリーム = File.OpenRead(保存ファイル))
                {
                    従業員 = (従業員)シリアライザ.Deserialize(ストリーム);
                }
            }
            else
            {
                従業員 = new 従業員();
            }
            表示を更新する();
        }

        void 表示を更新する()
        {
            var 選択中の日 = 日一覧.SelectedItem;
            // ItemsSource is reassigned on every refresh so the list shows the record's current
            // days; the previous selection is then put back.
            日一覧.ItemsSource = 従業員.各日の勤務;
            日一覧.SelectedItem = 選択中の日;
            勤務状態.Content = 従業員.勤務中 ? "勤務中" : "勤務外";
        }

        void 出勤_Click(object sender, RoutedEventArgs e)
        {
            従業員.勤務を開始する(DateTime.Now);
            表示を更新する();
        }

        void 退勤_Click(object sender, RoutedEventArgs e)
        {
            従業員.勤務を終了する(DateTime.Now);
            表示を更新する();
        }

        void 時計_日付変更(object sender, EventArgs e)
        {
            表示を更新する();
        }

        void 日一覧_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var 一日 = 日一覧.SelectedItem as 一日の勤務;
            日報.IsEnabled = 一日 != null;
            if (一日 == null)
            {
                return;
            }
            if (一日.日報内容 == null)
            {
                // A day with no report gets an empty document stored on it, so the editor has
                // something to show and the edits stay with that day.
                一日.日報内容 = new FlowDocument();
            }
            日報.Document = 一日.日報内容;
        }

        void ウィンドウ_Closed(object sender, EventArgs e)
        {
            using (var ストリーム = File.Create(保存ファイル))
            {
                シリアライザ.Serialize(ストリーム, 従業員);
            }
        }
    }
}
