/*
 * Holds a span with optional start and end times of day; its duration is end minus start, or zero
 * when either end is unset.
 */
using System;

namespace Quarolia.タイムカード管理.モデル
{
    public class 連続した勤務
    {
        public TimeSpan? 開始時刻 { get; set; }
        public TimeSpan? 終了時刻 { get; set; }

        public TimeSpan 勤務時間
        {
            get
            {
                return 開始時刻 == null || 終了時刻 == null
                    ? new TimeSpan()
                    : 終了時刻.Value - 開始時刻.Value;
            }
        }
    }
}
