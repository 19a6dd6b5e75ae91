/*
 * A panel that tiles a shared image from the assembly's resources across its width before normal
 * painting, but only when no BackgroundImage is set. The image is loaded once, in the static
 * constructor, and shared by all instances.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace Controls
{
	public class TitlePanel : Panel
	{
		static TitlePanel()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			global::System.Resources.ResourceManager resourceManager =
				new global::System.Resources.ResourceManager("Controls.resources.images", assembly);
			// When this lookup yields null, OnPaint skips the tiling and only base painting
			// happens.
			DefaultBackgroundImage = (Image)resourceManager.GetObject("TitleBack");
		}

		private System.ComponentModel.Container components = null;
		private static Image DefaultBackgroundImage;
	
		public TitlePanel()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.UserPaint|ControlStyles.AllPaintingInWmPaint, true);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(BackgroundImage == null && DefaultBackgroundImage != null)
			{

				Image img = DefaultBackgroundImage;
				int imgWidth = img.Width;
				int imgHeight = img.Height;
				// Tiles run left to right at y 0 at the image's own size; the last tile may run
				// past the right edge. There is no vertical repeat, so a panel taller than the
				// image shows a single row.
				for(int x = 0; x < Width; x += imgWidth)
				{
					pe.Graphics.DrawImage(img, x, 0, imgWidth, imgHeight);
				}
			}

			base.OnPaint (pe);
		}   
	}
}
