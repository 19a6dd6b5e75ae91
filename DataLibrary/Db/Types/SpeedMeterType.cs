namespace DataLibrary.Db.Types
{
    /// <summary>
    /// スピードメーターの単位（設定 iniSpeedMeter の値）
    /// </summary>
    public enum SpeedMeterType
    {
        /// <summary>km/h</summary>
        KMH = 0,
        /// <summary>MPH</summary>
        MPH = 1
    }
}
