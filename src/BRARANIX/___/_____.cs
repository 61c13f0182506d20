/*
 * Holds one date's work with a report text and optional start and end times of day.
 */
using System;

namespace Quarolia.BRARANIX.モデル
{
    public class 一日の勤務
    {
        public String 日報 { get; set; }
        public DateTime 日付 { get; set; }
        public TimeSpan? 出勤時刻 { get; set; }
        public TimeSpan? 退勤時刻 { get; set; }

    }
}
