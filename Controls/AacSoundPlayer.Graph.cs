/*
 * The other half of AacSoundPlayer: builds the DirectShow graph that plays the converted MP4
 * (file source, DirectSound renderer, audio stream connected by the capture graph builder) and
 * takes the control, seeking, position and volume interfaces from the graph.
 */
using DirectShowLib;

namespace Controls
{
	public partial class AacSoundPlayer
	{
		/// <summary>
		/// 変換した MP4 を再生するフィルタグラフを作る。変換に失敗していれば（filename が空）何もしない。
		/// </summary>
		private void createPlaySoundFilter()
		{
			if(filename == string.Empty) return;
			graphBuilder = (IGraphBuilder)new FilterGraph();

			// ソースフィルタとオーディオレンダラをグラフに追加する
			IBaseFilter sourceFilter = null;
			DsError.ThrowExceptionForHR(graphBuilder.AddSourceFilter(filename, filename, out sourceFilter));
			audioRenderer = (IBaseFilter)new DSoundRender();
			DsError.ThrowExceptionForHR(graphBuilder.AddFilter(audioRenderer, "Audio Renderer"));

			// 音声ストリームをレンダラに繋ぐ
			ICaptureGraphBuilder2 capGraph = new CaptureGraphBuilder2() as ICaptureGraphBuilder2;
			DsError.ThrowExceptionForHR(capGraph.SetFiltergraph(graphBuilder));
			DsError.ThrowExceptionForHR(capGraph.RenderStream(null, MediaType.Audio, sourceFilter, null, audioRenderer));

			mediaControl = (IMediaControl)graphBuilder;
			mediaSeeking = (IMediaSeeking)graphBuilder;
			mediaPosition = (IMediaPosition)graphBuilder;
			basicAudio = (IBasicAudio)graphBuilder;
		}
	}
}
