/*
 * Holds the metadata of one folder of full-time driving-operation data: car code, driver code,
 * start and creation times, folder names, map coordinates and the list of clip divisions. Times
 * are kept as fixed-width "yyyyMMddHHmmss" strings, and the setStartDate and setCreationDate
 * helpers produce them from a DateTime. checkAllProperties reports whether the five fields that
 * CompareTo reads are all set. checkInfoByKey tells whether two records share the same car, driver
 * and start time. CompareTo sorts records by those keys, then by creation time and folder name.
 */
using System.Collections.Generic;
using System;
using DataLibrary.Movie.Divisiones;
using System.Windows.Forms;

namespace DataLibrary.Util
{
    /// <summary>
    /// 運転操作データ(フルタイム)の入った親フォルダ(看板と思ってもらえればよい)の情報を扱うクラス。
    /// </summary>
    public class FullTimeDataInfo : IComparable
    {
        /// <summary>
        /// 日付の書式。"yyyyMMddHHmmss"
        /// </summary>
        public const string DATE_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// 車載端末のコード。SM37 形式。
        /// </summary>
        private	string userCarCode;
        /// <summary>
        /// 乗務員コード。ISJ0037.dat の先頭4字と同じ。
        /// </summary>
        private	string userDriverCode;
        public string UserCarCode
        {
            get { return userCarCode; }
            set { this.userCarCode = value; }
        }

        public string UserDriverCode
        {
            get { return userDriverCode; }
            set { this.userDriverCode = value; }
        }

        /// <summary>
        /// ドライバーの氏名。未使用。現在は null。
        /// </summary>
        private string userDriverName;
        public string UserDriverName
        {
            get { return userDriverName; }
            set { userDriverName = value; }
        }
        /// <summary>
        /// データ取得開始時刻
        /// </summary>
        private	string startDate;
        /// <summary>
        /// 車載端末から情報を受け取った時のフォルダへの書き込み時刻。
        /// </summary>
        private	string creationDate;
        /// <summary>
        /// データの格納宛先のフォルダ名。
        /// </summary>
        private	string dirName;
        /// <summary>
        /// データの置かれる絶対パス<br/>
        /// フォルダへのパス+dirNameとしても同じことだが参照の際は
        /// パスを連結させる必要がないこちらを採用することにした。
        /// </summary>
        private	string fullPath;
        private string orgDirName;
        public string StartDate
        {
            get { return startDate; }
            set { startDate = value; }
        }

        /// <summary>
        /// Produces 14 digits, most significant first, so comparing two such strings as text orders
        /// them by time, which CompareTo relies on.
        /// </summary>
        public void setStartDate(DateTime arg)
        {
            this.startDate = arg.ToString(DATE_FORMAT);
        }

        /// <summary>
        /// n番目のデータクリップ内での区間を記録する。<br/>
        /// n番目と名前でアクセスしているが、番号と区間が紐付けられていればどんな形でも良い。
        /// </summary>
        public List<Division> DivisionList
        {
            get { return divisionlist; }
            set { divisionlist = value; }
        }

        /// <summary>
        /// 車載端末から情報を受け取った時のフォルダへの書き込み時刻
        /// </summary>
        public string CreationDate
        {
            get { return creationDate; }
            set { creationDate = value; }
        }
        public void setCreationDate(DateTime arg)
        {
            this.creationDate = arg.ToString(DATE_FORMAT);
        }
        public string DirName
        {
            get { return dirName; }
            set { this.dirName = value; }
        }
        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }
        public string OrgDirName
        {
            get { return orgDirName; }
            set { orgDirName = value; }
        }
        public List<String> Divisiones
        {
            get { return divisiones; }
            set { divisiones = value; }
        }

        /// <summary>
        /// 読み込めたデータの地図上での座標のメモ
        /// </summary>
        private List<string> divisiones;
        /// <summary>
        /// Starts as an empty list, whereas divisiones stays null until it is set.
        /// </summary>
        private List<Division> divisionlist = new List<Division>();

        private string map_X;
        private string map_Y;

        public string Map_X { get { return map_X; } set { map_X = value; } }
        public string Map_Y { get { return map_Y; } set { map_Y = value; } }

        // 地図上での最終到達地点
        private string map_X_endpoint;
        private string map_Y_endpoint;

        public string Map_X_Endpoint { get { return map_X_endpoint; } set { map_X_endpoint = value; } }
        public string Map_Y_Endpoint { get { return map_Y_endpoint; } set { map_Y_endpoint = value; } }
        /// <summary>
        /// True only when car code, driver code, start date, creation date and dirName are all
        /// non-null; empty strings still pass, and the path, map and division fields are not
        /// checked. These are exactly the fields CompareTo dereferences, so a true result is the
        /// precondition for sorting.
        /// </summary>
        public bool checkAllProperties()
        {
            if(
                !(userCarCode == null)
                && !(userDriverCode == null)
                && !(startDate == null)
                && !(creationDate == null)
                && !(dirName == null)
                )
            {
                return true;
            }
            else 
            {
                return false;
            }
        }

        private bool allNGData;
        public bool AllNGData
        {
            get { return allNGData; }
            set { allNGData = value; }
        }

        /// <summary>
        /// Two records match on car code, driver code and start date only; creation date and folder
        /// names are ignored. A null key on either side gives false, so two incomplete records
        /// never match each other. String.Equals here is ordinal and case-sensitive.
        /// </summary>
        public bool checkInfoByKey(FullTimeDataInfo arg)
        {
            if (userCarCode == null || userDriverCode == null || startDate == null)
            {
                return false;
            }
            if (arg == null)
            {
                return false;
            }

            string carCode2 = arg.UserCarCode;
            string driverCode2 = arg.UserDriverCode;
            string startDate2 = arg.StartDate;
            if (carCode2 == null || driverCode2 == null || startDate2 == null)
            {
                return false;
            }

            if (!userCarCode.Equals(carCode2) || !userDriverCode.Equals(driverCode2) || !startDate.Equals(startDate2))
            {
                return false;
            }
            return true;

        }
        #region IComparable メンバ
        /// <summary>
        /// obj must be a FullTimeDataInfo, or the cast throws. Keys are compared in order: car
        /// code, driver code, start date, creation date, folder name, and the first difference
        /// decides. Every compared field must be non-null on this instance, which
        /// checkAllProperties confirms.
        /// </summary>
        public int CompareTo(object obj)
        {
            FullTimeDataInfo af = (FullTimeDataInfo)obj;
            int compVal=0;

            compVal = this.userCarCode.CompareTo(af.userCarCode);
            if (compVal != 0) return compVal;

            compVal = this.userDriverCode.CompareTo(af.userDriverCode);
            if (compVal != 0) return compVal;

            compVal = this.startDate.CompareTo(af.startDate);
            if (compVal != 0) return compVal;

            compVal = this.creationDate.CompareTo(af.creationDate);
            if (compVal != 0) return compVal;

            compVal = this.DirName.CompareTo(af.DirName);
            if (compVal != 0) return compVal;

            return 0;
        }
        #endregion
    }
}
