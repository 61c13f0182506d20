/*
 * Registers the code-page encoding provider during startup, before the base startup logic runs, so
 * legacy code-page encodings can be decoded.
 */
using System.Text;
using System.Windows;

namespace Quarolia.タイムカード管理
{
    /// <summary>
    /// App.xaml の相互作用ロジック
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // 日報チェック項目.txt (shift_jis) を読めるようにする
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            base.OnStartup(e);
        }
    }
}
