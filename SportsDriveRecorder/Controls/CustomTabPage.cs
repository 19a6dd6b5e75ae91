/*
 * A tab page that holds one image for the normal state and one for the selected state; setting
 * either only stores the reference and repaints nothing.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SportsDriveRecorder.Controls
{
    public class CustomTabPage : TabPage
    {
        /// <summary>
        /// Both start null, and Dispose does not dispose them; it releases only components.
        /// </summary>
        private Image image = null;
        private Image imageSelected = null;

        private IContainer components = null;

        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("タブに表示されるイメージです。")]
        [DefaultValue(null)]
        public Image Image
        {
            get { return this.image; }
            set
            {
                this.image = value;
            }
        }

        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("選択された状態でタブに表示されるイメージです。")]
        [DefaultValue(null)]
        public Image ImageSelected
        {
            get { return this.imageSelected; }
            set
            {
                this.imageSelected = value;
            }
        }

        public CustomTabPage()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the empty container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
