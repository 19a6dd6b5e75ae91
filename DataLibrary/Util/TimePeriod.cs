/*
 * Holds a begin and an end DateTime used as a filter range; nothing enforces that the begin is not
 * after the end.
 */
using System;

namespace DataLibrary.Util
{
	/// <summary>
	/// 時刻の一定時間内での指定を行うためのクラス。
	/// </summary>
	public class TimePeriod
	{
        /// <summary>
        /// フィルターをかける始端。
        /// </summary>
        private DateTime beginDate;

        /// <summary>
        /// フィルターをかける終端。
        /// </summary>
        private DateTime endDate;

        /// <summary>
        /// 初期値として現在の時刻を始端、終端の双方に設定する。
        /// </summary>
        public TimePeriod()
            : this(DateTime.Now, DateTime.Now)
        {   }

        /// <summary>
        /// 始端を設定する。
        /// </summary>
        /// <param name="beginDate">始端</param>
        /// <param name="endDate">終端</param>
        public TimePeriod(DateTime beginDate, DateTime endDate)
        {
            // Stored as given; the order of the two dates is not checked or swapped.
            this.beginDate = beginDate;
            this.endDate = endDate;
        }
        public DateTime BeginDate
        {
            get { return this.beginDate; }
            set { this.beginDate = value; }
        }

        public DateTime EndDate
        {
            get { return this.endDate; }
            set { this.endDate = value; }
        }
    }
}
