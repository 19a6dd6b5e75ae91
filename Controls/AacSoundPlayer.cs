/*
 * Converts a recording to an MP4 file with an external FFmpeg process and controls playback of it
 * through DirectShow interfaces held in fields. CreateSoundFileFilter must run first: it writes the
 * MP4 to a temporary path, deletes the source file once the MP4 exists, resets the state and volume
 * fields, and then calls createPlaySoundFilter. Playback, pause, stop, seek and volume calls all
 * read the shared mediaControl, mediaSeeking and basicAudio fields. Each of them does nothing while
 * its interface field is null. Positions arrive in milliseconds and are multiplied by 10000 to get
 * the 100-nanosecond units DirectShow uses. ReleaseObject drops the interfaces and deletes the
 * temporary MP4.
 */
using System;
using System.IO;
using DirectShowLib;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;

namespace Controls
{
	/// <summary>
	/// AacSoundPlayer 
	/// </summary>
	public partial class AacSoundPlayer : System.ComponentModel.Component
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// IBasicAudio volume is in hundredths of a decibel: 0 is full level and -10000
		/// (VolumeSilence) is silence.
		/// </summary>
		private int VolumeFull = 0;
		private const int VolumeSilence = -10000;
		private IGraphBuilder graphBuilder = null;
		private IMediaControl mediaControl = null;
		private IBasicAudio basicAudio = null;
		private IMediaSeeking mediaSeeking = null;
		private IMediaPosition mediaPosition = null;
		private IBaseFilter audioRenderer = null;
		private int currentVolume = 0;
		public enum PlayState
		{
			Stopped,
			Paused,
			Running,
			Init,
		}
		private AacSoundPlayer.PlayState currentState;
		public AacSoundPlayer.PlayState CurrentState
		{
			get{ return currentState;}
			set{ currentState = value;}
		}

		private string filename = string.Empty;

		#region Constructor
		public AacSoundPlayer(System.ComponentModel.IContainer container)
		{
			container.Add(this);

			InitializeComponent();
		}
		public AacSoundPlayer()
		{
			InitializeComponent();
		}
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region コンポーネント デザイナーで生成されたコード 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		#region 一括実行メンバ
		/// <summary>
		/// Does nothing when soundFile does not exist. createSoundFile runs before
		/// createPlaySoundFilter because it sets filename and resets currentState and
		/// currentVolume.
		/// </summary>
		public void CreateSoundFileFilter(string ffmpegFile, string soundFile)
		{
			if (!File.Exists(soundFile)) return;
			createSoundFile(ffmpegFile, soundFile);
			createPlaySoundFilter();
		}
		public void Play()
		{
			startSound(0);
		}
		/// <summary>
		/// ms is a start offset in milliseconds; startSound clamps it to the file's duration.
		/// </summary>
		public void Play(int ms)
		{
			startSound(ms);
		}
		public void Stop()
		{
			StopSound();
		}
		public void Pause()
		{
			// currentState becomes Paused whatever Pause returns, because its result is not
			// checked.
			if(mediaControl == null) return;
			mediaControl.Pause();
			currentState = PlayState.Paused;
		
		}
		public void SoundOuntPut()
		{
			if(basicAudio == null) return;
			// Puts the volume back at VolumeFull (0) after SoundSilence.
			basicAudio.put_Volume(VolumeFull);
		}
		public void SoundSilence()
		{
			if(basicAudio == null) return;
			basicAudio.put_Volume(VolumeSilence);
		}
		#endregion
		#region プライベート メソッド
		/// <summary>
		/// サウンドファイル（MP4）
		/// </summary>
		private void createSoundFile(string ffmpegFile, string soundFile)
		{
			//音声ファイル
			string path = System.IO.Path.GetTempFileName();
			// GetTempFileName creates an empty file; it is deleted so that only its unique name is
			// used, with the extension changed to .mp4.
			if(File.Exists(path)) File.Delete(path);
			filename = Path.ChangeExtension(path, ".mp4");
			if(File.Exists(filename)) File.Delete(filename);

			if(! File.Exists(filename))
			{
				//xxx.wav から MP4ファイルを作る。
				ProcessStartInfo ff = new ProcessStartInfo();
				// -y lets FFmpeg overwrite the output, double quotes in the source path are
				// backslash-escaped, and the aac_adtstoasc bitstream filter rewrites ADTS AAC for
				// the MP4 container.
				string arg = " -y -i \"" + soundFile.Replace("\"", "\\\"") + "\" -absf aac_adtstoasc "+ "\"" + filename + "\"";
				ff.FileName = ffmpegFile;
				ff.Arguments = arg;
				ff.CreateNoWindow = true;
				ff.UseShellExecute = false;
				Process p = Process.Start(ff);
				// Blocks the calling thread, with no timeout, until the encoder exits.
				p.WaitForExit();
				p.Close();
				p.Dispose();
			}
			// The source recording is deleted only when the conversion produced output.
			if(File.Exists(soundFile) && File.Exists(filename)) File.Delete(soundFile);
			if(! System.IO.File.Exists(filename))
			{
				// An empty filename marks a failed conversion.
				filename = string.Empty;
			}

			currentState = PlayState.Stopped;
			currentVolume = VolumeFull;
		}
		/// <summary>
		/// currentFrame is in milliseconds. Only mediaControl is checked for null, so mediaSeeking
		/// must also be set whenever mediaControl is.
		/// </summary>
		private void startSound(int currentFrame)
		{
			int hr = 0;
			if(mediaControl != null)
			{
				long tim = 0;
				mediaSeeking.GetDuration(out tim);
				// The 10000L literal makes the product a long: 300000 ms × 10000 = 3,000,000,000,
				// which would overflow an int. An offset at or past the duration seeks to the end
				// instead.
				if((currentFrame * 10000L) >= tim)
				{
					hr = mediaSeeking.SetPositions(new DsLong(tim), AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);
				}
				else
				{
					hr = mediaSeeking.SetPositions(new DsLong(currentFrame * 10000L), AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);
				}
				// ThrowExceptionForHR throws a COM exception for a failing HRESULT, so Run is
				// never reached after a failed seek.
				DsError.ThrowExceptionForHR(hr);
                hr = mediaControl.Run();
				DsError.ThrowExceptionForHR(hr); 
				FilterState state = FilterState.Stopped;
				// Polls in steps of up to 1000 ms until the graph reports Running. The loop ends
				// when the transition is no longer intermediate, and GetState failures throw.
				do
				{
					hr = mediaControl.GetState(1000, out state);
					DsError.ThrowExceptionForHR(hr);
				}while(state != FilterState.Running && hr == DsResults.S_StateIntermediate);
				currentState = PlayState.Running;
			}
		}
		/// <summary>
		/// Acts only from Paused or Running: it rewinds to 0 and then stops, so the next Run starts
		/// from the beginning.
		/// </summary>
		private void StopSound()
		{
			DsLong dl = new DsLong(0);
			if(mediaControl == null || mediaSeeking == null) return;
			if(currentState == PlayState.Paused || currentState == PlayState.Running)
			{
				currentState = PlayState.Stopped;
				mediaSeeking.SetPositions(dl,AMSeekingSeekingFlags.AbsolutePositioning,null,AMSeekingSeekingFlags.NoPositioning);
				mediaControl.Stop();
			}
		}
		/// <summary>
		/// Toggles playback. From Paused or Stopped it seeks to currentFrame ms and runs; from
		/// Running or Init it pauses. currentState changes only when the HRESULT is non-negative
		/// (success).
		/// </summary>
		public void playPauseSound(int currentFrame)
		{
			if(mediaControl == null) return;
			if(currentState == PlayState.Paused || currentState == PlayState.Stopped)
			{
                mediaSeeking.SetPositions(new DsLong(currentFrame * 10000L), AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);
				int hr = mediaControl.Run();
				if(hr>=0) currentState = PlayState.Running;
			}
			else
			{
				int hr = mediaControl.Pause();
				if(hr>=0) currentState = PlayState.Paused;
			}
		}
		/// <summary>
		/// ＃８４ 再生バーをシーク中（SeekingType.Pause or SeekingType.Play）会話（Sound)表示する
		/// </summary>
		/// <param name="currentFrame"></param>
		public void Seek(int currentFrame)
		{
            // Moves the position without changing the run state, so a paused graph stays paused at
            // the new point.
            if (mediaControl == null) return;
            mediaSeeking.SetPositions(new DsLong(currentFrame * 10000L), AMSeekingSeekingFlags.AbsolutePositioning, null, AMSeekingSeekingFlags.NoPositioning);
        }
        public void GetCurrentPosition(out long cur)
        {
            // cur is reported in 100-nanosecond units, and is 0 when no graph is set.
            cur = 0;
            if (mediaControl == null) return;
            mediaSeeking.GetCurrentPosition(out cur);
        }
		#endregion
		#region リリース
		/// <summary>
		///  リリース　コード生成物。
		/// </summary>
		public void ReleaseObject()
		{
			// The interface fields are only set to null. Only graphBuilder goes through
			// Marshal.ReleaseComObject, and the temporary MP4 is deleted afterwards.
			if(mediaSeeking != null) this.mediaSeeking = null;
			if(mediaPosition != null) this.mediaPosition = null;
			if(mediaControl != null) this.mediaControl = null;
			if(basicAudio != null) this.basicAudio = null;
			if(audioRenderer != null) this.audioRenderer = null;
			if(graphBuilder != null && Marshal.IsComObject(graphBuilder)) Marshal.ReleaseComObject(graphBuilder);
			if(File.Exists(filename)) File.Delete(filename);
			System.GC.Collect();
		}
		#endregion
	}
}
