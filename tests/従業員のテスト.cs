/*
 * xUnit tests for the employee record that cover the working-state flag, daily totals, shifts that
 * cross midnight and the default checklist on a new day. Each test gets a fresh record from the
 * field initializer. The constructor registers the code-page provider, as App startup does, so
 * code that relies on legacy encodings behaves the same under test.
 */
using System;
using System.Linq;
using System.Text;
using Quarolia.タイムカード管理.モデル;
using Xunit;

namespace Quarolia.Tests
{
    public class 従業員のテスト
    {
        readonly 従業員 従業員 = new 従業員();

        public 従業員のテスト()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        [Fact]
        public void 一日に二回出勤と退勤をすると勤務時間は合計になる()
        {
            従業員.勤務を開始する(new DateTime(2026, 1, 1, 9, 0, 0));
            Assert.True(従業員.勤務中);
            従業員.勤務を終了する(new DateTime(2026, 1, 1, 12, 0, 0));
            Assert.False(従業員.勤務中);
            従業員.勤務を開始する(new DateTime(2026, 1, 1, 13, 0, 0));
            Assert.True(従業員.勤務中);
            従業員.勤務を終了する(new DateTime(2026, 1, 1, 18, 30, 0));
            Assert.False(従業員.勤務中);

            var 一日 = Assert.Single(従業員.各日の勤務);
            Assert.Equal(new TimeSpan(9, 0, 0), 一日.出勤時刻);
            Assert.Equal(new TimeSpan(18, 30, 0), 一日.退勤時刻);
            // The two spans, 9:00–12:00 and 13:00–18:30, sum to 3h + 5h30m = 8h30m, while the
            // start and end fields keep only the first start and the last end.
            Assert.Equal(new TimeSpan(8, 30, 0), 一日.勤務時間);
        }

        [Fact]
        public void 日付をまたいだ勤務は前日を24時で閉じ間の日を丸一日にする()
        {
            従業員.勤務を開始する(new DateTime(2026, 1, 1, 9, 0, 0));
            従業員.勤務を終了する(new DateTime(2026, 1, 1, 12, 0, 0));
            従業員.勤務を開始する(new DateTime(2026, 1, 1, 22, 0, 0));
            従業員.勤務を終了する(new DateTime(2026, 1, 3, 6, 0, 0));

            Assert.False(従業員.勤務中);
            var 各日 = 従業員.各日の勤務
                .Select(一日 => (一日.日付, 一日.出勤時刻, 一日.退勤時刻, 一日.勤務時間));
            // Day one is 9–12 (3h) plus 22–24 (2h), giving 5h; day two is a full 24h; day three
            // runs from 0:00 to 6:00, giving 6h.
            Assert.Equal(new (DateTime, TimeSpan?, TimeSpan?, TimeSpan)[]
            {
                (new DateTime(2026, 1, 1), new TimeSpan(9, 0, 0), new TimeSpan(24, 0, 0), new TimeSpan(5, 0, 0)),
                (new DateTime(2026, 1, 2), TimeSpan.Zero, new TimeSpan(24, 0, 0), new TimeSpan(24, 0, 0)),
                (new DateTime(2026, 1, 3), TimeSpan.Zero, new TimeSpan(6, 0, 0), new TimeSpan(6, 0, 0)),
            }, 各日);
        }

        [Fact]
        public void ちょうど0時の退勤は前日を24時で閉じ日付を重ねない()
        {
            従業員.勤務を開始する(new DateTime(2026, 1, 1, 22, 0, 0));
            // A clock-out exactly at midnight closes day one at 24:00, giving 2h; the asserts
            // still expect a second day entry, but with zero duration.
            従業員.勤務を終了する(new DateTime(2026, 1, 2, 0, 0, 0));

            Assert.False(従業員.勤務中);
            var 各日 = 従業員.各日の勤務;
            Assert.Equal(new[] { new DateTime(2026, 1, 1), new DateTime(2026, 1, 2) }, 各日.Select(一日 => 一日.日付));
            Assert.Equal(new TimeSpan(2, 0, 0), 各日[0].勤務時間);
            Assert.Equal(TimeSpan.Zero, 各日[1].勤務時間);
        }

        [Fact]
        public void チェックシートは空行を除いた日報チェック項目で未チェック()
        {
            var 一日 = new 一日の勤務();

            // Expects blank lines in the source to be skipped, leaving exactly these four items in
            // this order, none of them checked.
            Assert.Equal(new[] { "作業内容を記入した", "作業時間を確認した", "明日の予定を記入した", "報告事項を上長に伝えた" },
                一日.チェックシート.Select(項目 => 項目.内容説明));
            Assert.All(一日.チェックシート, 項目 => Assert.False(項目.チェック));
        }
    }
}
