/*
 * Keeps one employee's work records, one per calendar day, and splits a shift that runs past
 * midnight across those days. Clocking in goes to that date's record, created if absent. Clocking
 * out first closes any still-open earlier day at 24:00, fills the days between with full-day
 * records, and opens the end day at 00:00 before closing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarolia.タイムカード管理.モデル
{
    public class 従業員
    {
        public string 名前 { get; set; }
        public bool 勤務中 { get { return 各日の勤務.Where(一日 => 一日.勤務中).Any(); } }
        List<一日の勤務> 各日の勤務Field;
        public 一日の勤務[] 各日の勤務
        {
            // Returns a date-sorted copy, so changes to the array itself never reach the stored
            // list.
            get { return 各日の勤務Field.OrderBy(勤務 => 勤務.日付).ToArray(); }
            set { 各日の勤務Field = value.ToList(); }
        }

        public 従業員()
        {
            各日の勤務Field = new List<一日の勤務>();
        }

        private 一日の勤務 同一日付のデータを探す(DateTime 日時)
        {
            return 各日の勤務
                .Where(一日 => 一日.日付 == 日時.Date)
                .FirstOrDefault();
        }

        private 一日の勤務 同一日付のデータを探すか生成する(DateTime 日時)
        {
            if (同一日付のデータを探す(日時) != null) { return 同一日付のデータを探す(日時); }

            var 当日の記録 = new 一日の勤務 { 日付 = 日時.Date };
            各日の勤務Field.Add(当日の記録);
            return 当日の記録;
        }
 
        public void 勤務を開始する(DateTime 開始日時)
        {
            同一日付のデータを探すか生成する(開始日時).勤務を開始する(開始日時);
        }

        public void 勤務を終了する(DateTime 終了日時)
        {
            var 前出勤 = 直前の出勤を取得する(終了日時);
            var 当出勤 = 同一日付のデータを探すか生成する(終了日時);

            // Example: clocked in on the 1st at 22:00 and out on the 3rd at 06:00 closes the 1st
            // at 24:00, adds a full 2nd, and gives the 3rd 00:00–06:00.
            if (日付をまたいで勤務が終わっていない(前出勤))
            {
                前出勤.勤務を終了する(前出勤.日付 + new TimeSpan(24, 0, 0));
                期間内の丸一日勤務を生成する(前出勤.日付.AddDays(1), 終了日時.Date.AddDays(-1));
                当出勤.勤務を開始する(当出勤.日付);
            }
            当出勤.勤務を終了する(終了日時);
        }

        /// <summary>
        /// Adds one 0:00–24:00 record per date, both ends inclusive; when the end precedes the
        /// start, as for consecutive days, it adds none.
        /// </summary>
        private void 期間内の丸一日勤務を生成する(DateTime 開始日付, DateTime 終了日付)
        {
            for (
                var 日付 = 開始日付.Date;
                日付 < 終了日付.AddDays(1);
                日付 += TimeSpan.FromDays(1))
            {
                各日の勤務Field.Add(一日の勤務.二十四時間勤務(日付));
            }
        }

        private bool 日付をまたいで勤務が終わっていない(一日の勤務 前出勤)
        {
            return 前出勤 == null ? false : 前出勤.勤務中;
        }

        private 一日の勤務 直前の出勤を取得する(DateTime 現在日時)
        {
            return
                各日の勤務.Where(一日 => 一日.日付 <= 現在日時.Date.AddDays(-1))
                .OrderBy(一日 => 一日.日付)
                .LastOrDefault();
        }
    }
}
