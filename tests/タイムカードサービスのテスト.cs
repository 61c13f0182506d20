/*
 * xUnit tests for the time-card service that cover clock-in, clock-out and splitting work across
 * days. xUnit builds a new instance for each test, so every test starts with a fresh service from
 * the field initializer. Together they check that repeated clock-ins keep the first start time and
 * that repeated clock-outs keep the latest end time. A shift that crosses days is expected to
 * split into one entry per day, in date order.
 */
using System;
using System.Linq;
using Quarolia.BRARANIX.サービス;
using Xunit;

namespace Quarolia.Tests
{
    public class タイムカードサービスのテスト
    {
        readonly タイムカードサービス サービス = new タイムカードサービス();

        [Fact]
        public void 出勤すると勤務中になり最初の出勤時刻が残る()
        {
            サービス.勤務を開始する(new DateTime(2026, 1, 1, 9, 0, 0));
            サービス.勤務を開始する(new DateTime(2026, 1, 1, 13, 0, 0));

            Assert.True(サービス.勤務中);
            var 一日 = Assert.Single(サービス.各日の勤務);
            Assert.Equal(new DateTime(2026, 1, 1), 一日.日付);
            Assert.Equal(new TimeSpan(9, 0, 0), 一日.出勤時刻);
        }

        [Fact]
        public void 退勤すると最後の退勤時刻が残り前日が閉じていれば当日だけ変わる()
        {
            サービス.勤務を開始する(new DateTime(2026, 1, 1, 9, 0, 0));
            サービス.勤務を終了する(new DateTime(2026, 1, 1, 18, 0, 0));
            // The 17:00 clock-out is earlier than the stored 18:00, and the assertions expect
            // 18:00 to remain, so the later end wins.
            サービス.勤務を終了する(new DateTime(2026, 1, 1, 17, 0, 0));
            // A next-day clock-out with no clock-in adds a second day that has only an end time of
            // 10:00, and day one is left unchanged.
            サービス.勤務を終了する(new DateTime(2026, 1, 2, 10, 0, 0));

            Assert.False(サービス.勤務中);
            var 各日 = サービス.各日の勤務;
            Assert.Equal(2, 各日.Length);
            Assert.Equal(new TimeSpan(9, 0, 0), 各日[0].出勤時刻);
            Assert.Equal(new TimeSpan(18, 0, 0), 各日[0].退勤時刻);
            Assert.Null(各日[1].出勤時刻);
            Assert.Equal(new TimeSpan(10, 0, 0), 各日[1].退勤時刻);
        }

        [Fact]
        public void 日付をまたぐ勤務は日付順に日ごとに分かれる()
        {
            サービス.勤務を開始する(new DateTime(2026, 1, 1, 22, 0, 0));
            サービス.勤務を終了する(new DateTime(2026, 1, 3, 6, 0, 0));

            Assert.False(サービス.勤務中);
            var 各日 = サービス.各日の勤務
                .Select(一日 => (一日.日付, 一日.出勤時刻, 一日.退勤時刻));
            // 22:00 on day one to 06:00 on day three gives three entries: day one ends at 24:00,
            // day two runs from 0:00 to 24:00, and day three runs from 0:00 to 6:00.
            Assert.Equal(new (DateTime, TimeSpan?, TimeSpan?)[]
            {
                (new DateTime(2026, 1, 1), new TimeSpan(22, 0, 0), TimeSpan.FromHours(24)),
                (new DateTime(2026, 1, 2), TimeSpan.Zero, TimeSpan.FromHours(24)),
                (new DateTime(2026, 1, 3), TimeSpan.Zero, new TimeSpan(6, 0, 0)),
            }, 各日);
        }
    }
}
