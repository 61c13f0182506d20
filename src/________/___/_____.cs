/*
 * Holds one day's work as a list of continuous segments plus a daily report and check sheet, and
 * derives the day's total, first start and last end from those segments. Starting adds an open
 * segment; ending closes the last open one or, if none is open, adds a segment with only an end. A
 * midnight end on a later date is stored as 24:00 of the day before, so an overnight shift split
 * by 従業員 keeps each record within its own date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;

namespace Quarolia.タイムカード管理.モデル
{
    public class 一日の勤務
    {
        public static 一日の勤務 二十四時間勤務(DateTime 日付)
        {
            return new 一日の勤務()
            {
                勤務一覧Field = new List<連続した勤務>
                {
                    new 連続した勤務
                    {
                        開始時刻 = new TimeSpan ( 0,0,0 ),
                        終了時刻 = new TimeSpan ( 24,0,0 ),
                    }
                },
                日付 = 日付.Date,
            };
        }

        /// <summary>
        /// A day counts as in progress when its last segment still has no end time; an empty day
        /// does not.
        /// </summary>
        public bool 勤務中 { get { return 勤務一覧.Any() ? 勤務一覧.Last().終了時刻 == null : false; } }

        public TimeSpan 勤務時間
        {
            get
            {
                var 勤務時間 = new TimeSpan();
                foreach(var 勤務 in 勤務一覧)
                {
                    勤務時間 += 勤務.勤務時間;
                }
                return 勤務時間;
            }
        }

        public 日報チェックシート項目[] チェックシート { get; set; }

        [XmlIgnore]
        public FlowDocument 日報内容 { get; set; }

        /// <summary>
        /// Carries 日報内容 through XML serialization as a XAML string, since the document property
        /// itself is ignored; a null document serializes as null.
        /// </summary>
        public string シリアライズ用日報内容
        {
            get
            {
                return 日報内容 == null ? null : XamlWriter.Save(日報内容);
            }
            set
            {
                日報内容 = XamlReader.Parse(value) as FlowDocument;
            }
        }

        List<連続した勤務> 勤務一覧Field;

        public DateTime 日付 { get; set; }

        public TimeSpan? 出勤時刻
        {
            get
            {
                return 勤務一覧
                    .OrderBy(勤務 => 勤務.開始時刻)
                    .Select(勤務 => 勤務.開始時刻)
                    .FirstOrDefault();
            }
        }

        public TimeSpan? 退勤時刻
        {
            get
            {
                return 勤務一覧
                    .OrderBy(勤務 => 勤務.終了時刻)
                    .Select(勤務 => 勤務.終了時刻)
                    .LastOrDefault();
            }
        }

        public 連続した勤務[] 勤務一覧
        {
            get { return 勤務一覧Field.ToArray(); }
            set { 勤務一覧Field = value.ToList(); }
        }

        public 一日の勤務()
        {
            勤務一覧Field = new List<連続した勤務>();

            // Every new record, 二十四時間勤務 ones included, reads this Shift_JIS file resolved against
            // the current directory and turns each non-blank line into an unchecked item; a
            // missing file makes construction throw.
            チェックシート =
                File.ReadAllLines(Path.GetFullPath("日報チェック項目.txt"), Encoding.GetEncoding("shift_jis"))
                .Where(内容 => 内容.Trim() != string.Empty)
                .Select(内容 => new 日報チェックシート項目
                {
                    内容説明 = 内容,
                    チェック = false
                })
                .ToArray();
        }

        public 一日の勤務(DateTime 開始日時) : this()
        {
            勤務を開始する(開始日時);
        }

        public void 勤務を開始する(DateTime 開始日時)
        {
            日付 = 開始日時.Date;
            勤務一覧Field.Add(new 連続した勤務
            {
                開始時刻 = 開始日時.TimeOfDay,
            });
        }

        public void 勤務を終了する(DateTime 終了日時)
        {
            DateTime 終了日付;
            TimeSpan 終了時刻;

            // Example: a record dated the 5th ended at the 6th 00:00 becomes the 5th at 24:00,
            // which is how 従業員 closes an overnight day.
            if (終了日時.TimeOfDay == new TimeSpan(0, 0, 0) && 日付 < 終了日時.Date)
            {
                終了日付 = 終了日時.Date.AddDays(-1);
                終了時刻 = new TimeSpan(24,0,0);
            }
            else
            {
                終了日付 = 終了日時.Date;
                終了時刻 = 終了日時.TimeOfDay;
            }

            日付 = 終了日付;
            if (勤務中)
            {
                勤務一覧.Last().終了時刻 = 終了時刻;
            }
            else
            {
                勤務一覧Field.Add(
                    new 連続した勤務
                    {
                        終了時刻 = 終了時刻,
                    });
            }
        }
    }
}
