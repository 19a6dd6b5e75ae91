/*
 * Runs the ffmpeg.exe that sits in the application folder to cut, join, mux, caption and thumbnail
 * video files. Each public method builds an argument string and hands it to StartComandline, which
 * blocks until the process exits. While a run is in progress, prc holds the process so KillProcess
 * can end it. Most methods judge success only by whether a non-empty output file exists
 * afterwards, and they log any exception and return false or null. CopyDatToMovie is the
 * exception: it lets exceptions reach the caller and reports no result.
 */
namespace SportsDriveRecorder.Util
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using DataLibrary.Util;
    using SportsDriveRecorder.Const;

    /// <summary>
    /// ffmpegユーティリティクラス
    /// </summary>
    internal class FfmpegUtil
    {
        /// <summary>
        /// Fixed location of the executable next to the application. It is computed once, when the
        /// class is first used.
        /// </summary>
        public static readonly string PATH_FFMPEG = FileUtil.CombinePath(CommonConst.DIR_PATH_APP, "ffmpeg.exe");

        /// <summary>
        /// ffmpeg実行情報
        /// </summary>
        private Process prc;

        /// <summary>Initializes a new instance of the <see cref="FfmpegUtil" /> class.コンストラクタ</summary>
        public FfmpegUtil()
        {
        }

        /// <summary>
        /// ムービーを切り出す
        /// </summary>
        /// <param name="inputFile">入力ファイル</param>
        /// <param name="startPos">切り出し開始時間</param>
        /// <param name="duration">切り出し長さ</param>
        /// <param name="outputFile">出力ファイル</param>
        /// <returns>ムービー切り出しに成功したかどうか</returns>
        public bool CutMovie(string inputFile, TimeSpan startPos, TimeSpan? duration, string outputFile)
        {
            bool result = false;

            try
            {
                // Hours come from TotalHours, so a position past one day stays correct. For
                // example, 1 day 2:03:04.5 becomes "-ss 26:03:04.500".
                string strStartPos = string.Format("-ss {0:00}:{1:00}:{2:00}.{3:000}", (int)startPos.TotalHours, startPos.Minutes, startPos.Seconds, startPos.Milliseconds);
                string strDuration = string.Empty;
                if (duration != null)
                {
                    // Without a duration, strDuration stays empty and the cut runs to the end of
                    // the input.
                    strDuration = string.Format("-t {0:00}:{1:00}:{2:00}.{3:000}", (int)duration.Value.TotalHours, duration.Value.Minutes, duration.Value.Seconds, duration.Value.Milliseconds);
                }

                // -ss and -t are placed after -i, so they apply to the output. -y lets ffmpeg
                // overwrite the target.
                string arg = string.Format(" -y -i \"{0}\" {1} {2} -dts_delta_threshold 1 \"{3}\"", inputFile, strStartPos, strDuration, outputFile);
                if (File.Exists(outputFile))
                {
                    // Deleting first means a file left over from an earlier run cannot be taken as
                    // proof that this run succeeded.
                    File.Delete(outputFile);
                }

                this.StartComandline(PATH_FFMPEG, arg);
                if (File.Exists(outputFile))
                {
                    // A zero-length file counts as a failure.
                    if (new FileInfo(outputFile).Length > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
            }

            return result;
        }

        /// <summary>
        /// ムービーを結合する
        /// </summary>
        /// <param name="inputFiles">入力ファイル配列</param>
        /// <param name="outputFile">出力ファイル</param>
        /// <returns>ムービーの結合に成功したかどうか</returns>
        public bool MargeMovie(string[] inputFiles, string outputFile)
        {
            bool result = false;

            try
            {
                // Two or more inputs are joined through ffmpeg. One input is copied as-is. An
                // empty array throws on inputFiles[0], and the catch turns that into false.
                if (inputFiles.Length > 1)
                {
                    // The list file gets a random name in the temp folder, so runs at the same
                    // time do not collide.
                    string textPath = FileUtil.CombinePath(SportsDriveRecorder.Const.CommonConst.DIR_PATH_TMP, Path.GetRandomFileName());
                    textPath = Path.ChangeExtension(textPath, FileUtil.EXTENSION_TXT);
                    using (StreamWriter sw = new StreamWriter(textPath, false))
                    {
                        foreach (string s in inputFiles)
                        {
                            // Writes one concat-demuxer line per input. Backslashes become forward
                            // slashes and each single quote is closed, escaped and reopened. For
                            // example, C:\v\it's.mp4 becomes: file 'C:/v/it'\''s.mp4'.
                            sw.WriteLine(string.Format("file '{0}'", s.Replace('\\', '/').Replace("'", "'\\''")));
                        }
                    }

                    // "-safe 0" lets the list contain absolute paths, and "-c copy" joins the
                    // streams without re-encoding. The inputs therefore need matching codecs.
                    string arg = string.Format(" -y -f concat -safe 0 -i \"{0}\" -c copy \"{1}\"", textPath, outputFile);
                    try
                    {
                        this.StartComandline(PATH_FFMPEG, arg);
                    }
                    finally
                    {
                        // The list file is removed even if starting ffmpeg throws.
                        File.Delete(textPath);
                    }
                }
                else
                {
                    File.Copy(inputFiles[0], outputFile, true);
                }

                if (File.Exists(outputFile))
                {
                    if (new FileInfo(outputFile).Length > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
            }

            return result;
        }

        /// <summary>
        /// DATファイルをムービーにコピーする
        /// </summary>
        /// <param name="pathDat">DATファイルパス</param>
        /// <param name="pathSound">SOUNDファイルパス</param>
        /// <param name="frameRate">フレームレート</param>
        /// <param name="outputFile">出力ファイル</param>
        public void CopyDatToMovie(string pathDat, string pathSound, int frameRate, string outputFile)
        {
            string arg;
            if (pathSound == null)
            {
                // -r placed before -i sets the frame rate at which the raw DAT stream is read. The
                // video is stream-copied, not re-encoded.
                arg = string.Format(" -y -r {0} -i \"{1}\" -vcodec copy \"{2}\"", frameRate, pathDat, outputFile);
            }
            else
            {
                // With sound, the sound file is the first input and the DAT stream the second,
                // each with its own options. The video is still copied unchanged.
                arg = string.Format(" -y -i \"{0}\" -r {1} -i \"{2}\" -vcodec copy \"{3}\"", pathSound, frameRate, pathDat, outputFile);
            }

            this.StartComandline(PATH_FFMPEG, arg);
        }

        /// <summary>
        /// サムネイル画像を保存する
        /// </summary>
        /// <param name="mp4Path">ムービーファイルパス</param>
        /// <param name="timeSpan">切り出し位置（ミリ秒）</param>
        /// <param name="saveDirPath">保存先フォルダ</param>
        /// <returns>保存したファイルのパス（失敗時はnull）</returns>
        public string SaveThumbnail(string mp4Path, int timeSpan, string saveDirPath)
        {
            string result = null;

            try
            {
                Directory.CreateDirectory(saveDirPath);
                // timeSpan is in milliseconds. For example, 3723500 gives 01:02:03.500.
                TimeSpan pos = new TimeSpan(0, 0, 0, 0, timeSpan);
                int hours = (int)pos.TotalHours;
                int minutes = pos.Minutes;
                int seconds = pos.Seconds;
                int milliseconds = pos.Milliseconds;
                // The file name keeps only whole seconds, as in clip_010203.jpeg. Two positions
                // within the same second therefore write the same file, and -y lets the later one
                // overwrite it.
                string savePath = FileUtil.CombinePath(saveDirPath, Path.GetFileNameWithoutExtension(mp4Path) + "_" + string.Format("{0:00}{1:00}{2:00}", hours, minutes, seconds) + ".jpeg");
                string strPos = string.Format("{0:00}:{1:00}:{2:00}.{3:000}", hours, minutes, seconds, milliseconds);
                // Writes exactly one 320x240 JPEG frame at the requested position.
                string arg = string.Format(" -y -i \"{0}\" -r 1 -s 320x240 -f image2 -vframes 1 -ss {1} \"{2}\"", mp4Path, strPos, savePath);
                this.StartComandline(PATH_FFMPEG, arg);
                // Only the file's existence is checked here, not its size.
                if (File.Exists(savePath))
                {
                    result = savePath;
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
            }

            return result;
        }

        /// <summary>
        /// ASS字幕付きムービーを保存する
        /// </summary>
        /// <param name="mp4Path">ムービーファイルパス</param>
        /// <param name="assPath">ASS字幕ファイルパス</param>
        /// <param name="startTime">開始時間（ミリ秒）</param>
        /// <param name="endTime">終了時間（ミリ秒）</param>
        /// <param name="outputFile">出力ファイル</param>
        /// <returns>保存に成功したかどうか</returns>
        public bool SaveAssSubtitleMovie(string mp4Path, string assPath, int? startTime, int? endTime, string outputFile)
        {
            bool result = false;

            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(outputFile));
                string strCodec = "-vcodec copy";
                string strFilter = string.Empty;
                if (!string.IsNullOrEmpty(assPath))
                {
                    // Converts the path for the filter argument: backslashes become slashes and
                    // colons are escaped, because colons separate filter options. For example,
                    // C:\s\a.ass becomes C\:/s/a.ass.
                    string filterPath = assPath.Replace("\\", "/").Replace(":", "\\:");
                    strFilter = string.Format("-vf \"ass='{0}'\"", filterPath);
                    // Burning subtitles into the picture needs the video to be re-encoded, so
                    // stream copy is dropped whenever a subtitle file is given.
                    strCodec = string.Empty;
                }

                string strStartPos = string.Empty;
                if (startTime.HasValue)
                {
                    TimeSpan start = new TimeSpan(0, 0, 0, 0, startTime.Value);
                    strStartPos = string.Format("-ss {0:00}:{1:00}:{2:00}.{3:000}", (int)start.TotalHours, start.Minutes, start.Seconds, start.Milliseconds);
                }

                string strDuration = string.Empty;
                if (endTime.HasValue)
                {
                    // The duration is measured from the start time, or from 0 when no start is
                    // given. For example, start 5000 and end 12000 give -ss 00:00:05.000 -t
                    // 00:00:07.000.
                    int startValue = startTime.HasValue ? startTime.Value : 0;
                    TimeSpan duration = new TimeSpan(0, 0, 0, 0, endTime.Value - startValue);
                    strDuration = string.Format("-t {0:00}:{1:00}:{2:00}.{3:000}", (int)duration.TotalHours, duration.Minutes, duration.Seconds, duration.Milliseconds);
                }

                // Options that are empty leave extra spaces, which ffmpeg ignores. -g 10 sets the
                // keyframe interval for the encoded output.
                string arg = string.Format(" -y -i \"{0}\" {1} {2} {3} {4} -g 10 \"{5}\"", mp4Path, strFilter, strStartPos, strDuration, strCodec, outputFile);
                this.StartComandline(PATH_FFMPEG, arg);
                if (File.Exists(assPath))
                {
                    // The subtitle file is deleted after every run, whether or not the output was
                    // created. A null or empty path is skipped because File.Exists returns false
                    // for it.
                    File.Delete(assPath);
                }

                if (File.Exists(outputFile))
                {
                    if (new FileInfo(outputFile).Length > 0)
                    {
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Loggers logger = new Loggers();
                logger.Warn($"{Loggers.GetMethodName()} {Properties.Resources.WARNING}:{ex.Message}");
                logger.Debug(ex);
            }

            return result;
        }

        /// <summary>ffmpeg Processを強制的に終了させる</summary>
        public void KillProcess()
        {
            // Copies the field to a local first, because StartComandline may set it to null on
            // another thread in the meantime.
            Process p = this.prc;
            if (p != null && !p.HasExited)
            {
                // The process is killed only if it is still running. The blocked StartComandline
                // call then returns, and the calling method goes on to its output check.
                p.Kill();
                this.prc = null;
            }
        }

        /// <summary>
        /// コマンドラインを実行し終了を待つ
        /// </summary>
        /// <param name="filename">実行ファイル</param>
        /// <param name="arg">引数</param>
        private void StartComandline(string filename, string arg)
        {
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.FileName = filename;
            psi.Arguments = arg;
            psi.CreateNoWindow = true;
            // UseShellExecute must be false for CreateNoWindow to take effect and for the
            // executable to start directly, without the shell.
            psi.UseShellExecute = false;
            this.prc = Process.Start(psi);
            // Blocks the calling thread until ffmpeg exits. The exit code is not read, so the
            // callers check the output file instead.
            this.prc.WaitForExit();
            this.prc = null;
        }
    }
}
