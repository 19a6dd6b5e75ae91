/*
 * A DataGridView text column that carries three images: one for its header, one for its cells and
 * one for selected cells. The setters only store references; nothing here draws them or repaints
 * the grid. Beyond these properties and an empty component container, the column keeps
 * DataGridViewTextBoxColumn's behaviour.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using SportsDriveRecorder.Interface;

namespace SportsDriveRecorder.Controls
{
    public class CustomDataGridViewTextBoxColumn : DataGridViewTextBoxColumn, IDataGridViewColumn
    {
        /// <summary>
        /// All three start null. Dispose releases only components and leaves these images
        /// untouched, so whoever assigns them keeps ownership.
        /// </summary>
        private Image imageHeader = null;
        private Image imageCell = null;
        private Image imageCellSelected = null;

        private IContainer components = null;

        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("列ヘッダーに表示されるイメージです。")]
        [DefaultValue(null)]
        public Image ImageHeader
        {
            get { return this.imageHeader; }
            set
            {
                this.imageHeader = value;
            }
        }

        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("セルに表示されるイメージです。")]
        [DefaultValue(null)]
        public Image ImageCell
        {
            get { return this.imageCell; }
            set
            {
                this.imageCell = value;
            }
        }

        [Browsable(true)]
        [Category("QTENカスタム")]
        [Description("選択された状態でセルに表示されるイメージです。")]
        [DefaultValue(null)]
        public Image ImageCellSelected
        {
            get { return this.imageCellSelected; }
            set
            {
                this.imageCellSelected = value;
            }
        }

        public CustomDataGridViewTextBoxColumn()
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
