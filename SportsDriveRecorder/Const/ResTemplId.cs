/*
 * Holds version constants; FILE_VERSION feeds CommonConst.DEFAULT_FILE_VERSION.
 */
namespace SportsDriveRecorder.Const
{
	class ResTemplId
	{
		public ResTemplId()
		{
		}

        public static readonly uint ID_FILE_VERSION = 104;

        /*@ファイルバージョン*/
        public static readonly string FILE_VERSION = "0713";
    }
}
