/*
 * A plain data holder that pairs a description string with a checked flag.
 */
namespace Quarolia.タイムカード管理.モデル
{
    public class 日報チェックシート項目
    {
        public string 内容説明 { get; set; }
        public bool チェック { get; set; }
    }
}
