using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace DataLibrary.Properties
{
	/// <summary>
	///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
	/// </summary>
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[DebuggerNonUserCode]
	[CompilerGenerated]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static CultureInfo resourceCulture;

		/// <summary>
		///   このクラスで使用するキャッシュされた ResourceManager インスタンスを返します。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new global::System.Resources.ResourceManager("DataLibrary.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		/// <summary>
		///   すべてのリソース参照に対する、現在のスレッドの CurrentUICulture
		///   プロパティをオーバーライドします。
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap extSW =>
		    (Bitmap)ResourceManager.GetObject("extSW", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap gSensor =>
		    (Bitmap)ResourceManager.GetObject("gSensor", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap PortD1 =>
		    (Bitmap)ResourceManager.GetObject("PortD1", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap PortD2 =>
		    (Bitmap)ResourceManager.GetObject("PortD2", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap PortD3 =>
		    (Bitmap)ResourceManager.GetObject("PortD3", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap PortD4 =>
		    (Bitmap)ResourceManager.GetObject("PortD4", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap RankA =>
		    (Bitmap)ResourceManager.GetObject("RankA", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap RankB =>
		    (Bitmap)ResourceManager.GetObject("RankB", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap RankC =>
		    (Bitmap)ResourceManager.GetObject("RankC", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap RankD =>
		    (Bitmap)ResourceManager.GetObject("RankD", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap RankE =>
		    (Bitmap)ResourceManager.GetObject("RankE", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap UrgencySW =>
		    (Bitmap)ResourceManager.GetObject("UrgencySW", resourceCulture);

		/// <summary>
		///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
		/// </summary>
		internal static Bitmap vTrigger =>
		    (Bitmap)ResourceManager.GetObject("vTrigger", resourceCulture);

		internal Resources()
		{
		}
	}
}
