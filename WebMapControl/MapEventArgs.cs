/*
 * Carries a clicked marker's id and type to MarkerClick handlers, together with either its trip
 * and chapter positions or its event position. Both public constructors go through one private
 * constructor. Each fills its own kind of position and sets the other kind to -1, so a handler can
 * tell which kind applies.
 */
using System;

namespace WebMapControl
{
    /// <summary>
    /// マップイベント引数
    /// </summary>
    public class MapEventArgs : EventArgs
    {
        /// <summary>
        /// 選択されたマーカーのIDを取得します。
        /// </summary>
        public string Id { get; protected set; }

        /// <summary>
        /// 選択されたマーカーの種類を取得します。
        /// </summary>
        public MarkerType Marker { get; protected set; }

        /// <summary>
        /// 該当するg-forceマーカー配列のインデックス。
        /// </summary>
        public int TripIndex { get; protected set; }

        /// <summary>
        /// 該当するg-forceシーン配列のインデックス。
        /// </summary>
        public int ChapterIndex { get; protected set; }

        /// <summary>
        /// 該当するイベント配列のインデックス。
        /// </summary>
        public int EventIndex { get; protected set; }

        /// <summary>
        /// g-forceマーカーのインスタンスを初期化します。
        /// </summary>
        /// <param name="id">マーカーのID</param>
        /// <param name="marker">マーカー区分(通常ポイント)</param>
        /// <param name="trip">マーカー対象のg-forceマーカー配列位置</param>
        /// <param name="chapter">マーカー対象のg-forceシーン配列位置</param>
        public MapEventArgs(string id, MarkerType marker, int trip, int chapter) : this(id, marker, trip, chapter, -1)
        {
        }

        /// <summary>
        /// イベントマーカーのインスタンスを初期化します。
        /// </summary>
        /// <param name="id">マーカーのID</param>
        /// <param name="marker">マーカー区分(非通常ポイント)</param>
        /// <param name="eventIndex">マーカー対象のイベント配列位置</param>
        public MapEventArgs(string id, MarkerType marker, int eventIndex) : this(id, marker, -1, -1, eventIndex)
        {
        }

        /// <summary>
        /// マーカーのインスタンスを初期化します。
        /// </summary>
        /// <param name="id">マーカーのID</param>
        /// <param name="marker">マーカー区分</param>
        /// <param name="trip">マーカー対象のg-forceマーカー配列位置</param>
        /// <param name="chapter">マーカー対象のg-forceシーン配列位置</param>
        /// <param name="eventIndex">該当するイベント配列位置</param>
        private MapEventArgs(string id, MarkerType marker, int trip, int chapter, int eventIndex)
        {
            // The setters are protected, so only this class or a subclass can change the values;
            // handlers only read them.
            this.Id = id;
            this.Marker = marker;
            // Example: the event constructor with eventIndex 4 gives TripIndex -1, ChapterIndex -1
            // and EventIndex 4.
            this.TripIndex = trip;
            this.ChapterIndex = chapter;
            this.EventIndex = eventIndex;
        }
    }
}
