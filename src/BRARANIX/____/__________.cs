/*
 * Keeps one work record per calendar date and updates it from start and end times. Starting work
 * reuses or creates the day's record and keeps its earliest start. Ending work keeps the latest
 * end. When the latest earlier record still has no end, the shift is split across midnight into
 * full-day records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarolia.BRARANIX.モデル;

namespace Quarolia.BRARANIX.サービス
{
    public class タイムカードサービス
    {

        /// <summary>
        /// Only the start and end methods set this, and it does not change how times are recorded.
        /// </summary>
        public Boolean 勤務中 { get; private set; }

        public 一日の勤務[] 各日の勤務 {
            get
            {
                // The list is keyed by midnight dates, so the values come out in date order.
                return 各日の勤務Field.Values.ToArray();
            }
        }

        SortedList<DateTime, 一日の勤務> 各日の勤務Field;
        public タイムカードサービス()
        {
            各日の勤務Field = new SortedList<DateTime, 一日の勤務>();
        }

        /// <summary>
        /// val1,val2の高い方を返す
        /// 有効値があるものを優先する(nullは無視)
        /// </summary>
        TimeSpan? 大きい有効値を取得する(TimeSpan? val1, TimeSpan? val2)
        {
            if (val1 == null)
            {
                return val2;
            }
            if (val2 == null)
            {
                return val1;
            }
            if (val1 > val2)
            {
                return val1;
            }
            else
            {
                return val2;
            }
        }

        /// <summary>
        /// The earlier non-null value wins, so a start at 8:30 replaces a stored 9:00.
        /// </summary>
        TimeSpan? 小さい有効値を取得する(TimeSpan? val1, TimeSpan? val2)
        {
            if (val1 == null)
            {
                return val2;
            }
            if (val2 == null)
            {
                return val1;
            }
            if (val1 < val2)
            {
                return val1;
            }
            else
            {
                return val2;
            }
        }

        一日の勤務 同一日付のデータを探す(DateTime 日時)
        {
            return 各日の勤務.Where(一日 => 一日.日付 == 日時.Date).FirstOrDefault();
        }
        一日の勤務 同一日付のデータを探すか生成する(DateTime 日時)
        {
            if (同一日付のデータを探す(日時) != null)
            {
                return 同一日付のデータを探す(日時);
            }
            else
            {
                var 一日 = new 一日の勤務()
                {
                    日付 = 日時.Date
                };
                各日の勤務Field.Add(一日.日付, 一日);
                return 一日;
            }
        }

        public void 勤務を開始する(DateTime 開始日時)
        {
            勤務中 = true;
            var 該当の一日 = 同一日付のデータを探すか生成する(開始日時);
            該当の一日.出勤時刻 = 小さい有効値を取得する(該当の一日.出勤時刻, 開始日時.TimeOfDay);
        }
        public void 勤務を終了する(DateTime 終了日時)
        {
            勤務中 = false;
            var 直前の出勤 = 直前の出勤を取得する(終了日時);
            var 現在対応日 = 同一日付のデータを探すか生成する(終了日時);

            // Example: work starts on day 1 with no end and ends on day 4 at 2:00. Day 1 then ends
            // at 24:00, days 2 and 3 become full days, and day 4 runs from 0:00 to 2:00.
            if (日付をまたいで勤務が終わっていない(直前の出勤))
            {
                直前の出勤.退勤時刻 = TimeSpan.FromDays(1);
                期間内の丸一日勤務を生成する(直前の出勤.日付.AddDays(1), 終了日時.Date.AddDays(-1));
                現在対応日.出勤時刻 = new TimeSpan(0, 0, 0);
            }
            //退勤時間は終了日時のほうが早い場合は更新されないようにする
            現在対応日.退勤時刻 = 大きい有効値を取得する(現在対応日.退勤時刻, 終了日時.TimeOfDay);
        }

        void 期間内の丸一日勤務を生成する(DateTime 開始日付, DateTime 終了日付)
        {
            // Both bounds are inclusive, and nothing is added when the start is after the end. No
            // record lies between the previous record and today, so these keys are new.
            for (DateTime i = 開始日付.Date; i < 終了日付.AddDays(1); i = i + TimeSpan.FromDays(1))
            {
                各日の勤務Field.Add(i, new 一日の勤務()
                {
                    出勤時刻 = new TimeSpan(0, 0, 0),
                    退勤時刻 = TimeSpan.FromDays(1),
                    日付 = i,
                });
            }
        }

        bool 日付をまたいで勤務が終わっていない(一日の勤務 前出勤)
        {
            if (前出勤 == null)
            {
                //出勤が登録されてない日なので勤務してないはず
                return false;
            }
            else
            {
                // A record with a start but no end counts as work still running past midnight.
                return 前出勤.退勤時刻 == null;
            }
        }

        一日の勤務 直前の出勤を取得する(DateTime 現在日時)
        {
            // Returns the latest record dated strictly before the given day, or null if there is
            // none.
            return 各日の勤務.Where(一日 => 一日.日付 <= 現在日時.Date.AddDays(-1)).OrderBy(一日 => 一日.日付).LastOrDefault();
        }

    }

}
