/*
 * A user control for editing one time-band setting: a name of up to 8 characters, a reason of up
 * to 20, a 24-hour TimeSlot, and a point weight from 0.01 to 9.99. Every edit (text change, click
 * on the slot, point change) goes through ValueChanged, which only sets valueChangeFlag. Clearing
 * that flag is left to the caller. Two static helpers turn an hour selection into a '1'/'0' string
 * and back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using Controls;
using System.Text;

namespace Controls
{
	/// <summary>
	/// TimeSettingPanel の概要の説明です。
	/// </summary>
	public class TimeSettingPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		private Controls.TimeSlot timeSlot1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelPoint;
		private System.Windows.Forms.ComboBox comboBoxPoint;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set by any edit and never reset inside this class.
		/// </summary>
		public bool valueChangeFlag = false;

		public TimeSettingPanel()
		{
			InitializeComponent();
			// i / 100 for i = 1..999 yields 999 items, "0.01" to "9.99"; 0.00 and 10.00 are not
			// offered.
			for (int i = 1; i < 1000; i++)
			{
				double d = (double)i/100;
				comboBoxPoint.Items.Add(d.ToString("0.00"));
			}
			// SelectedIndexChanged is already wired by InitializeComponent, so this selection
			// fires ValueChanged and valueChangeFlag is already true when the constructor returns.
			comboBoxPoint.SelectedItem = "1.00";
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

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの中身を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.timeSlot1 = new Controls.TimeSlot();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.labelPoint = new System.Windows.Forms.Label();
			this.comboBoxPoint = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// textBox2
			// 
			this.textBox2.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox2.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox2.Location = new System.Drawing.Point(488, 16);
			this.textBox2.MaxLength = 20;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(352, 23);
			this.textBox2.TabIndex = 5;
			this.textBox2.TextChanged += new System.EventHandler(this.ValueChanged);
			// 
			// textBox1
			// 
			this.textBox1.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.textBox1.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
			this.textBox1.Location = new System.Drawing.Point(152, 16);
			this.textBox1.MaxLength = 8;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(168, 23);
			this.textBox1.TabIndex = 2;
			this.textBox1.TextChanged += new System.EventHandler(this.ValueChanged);
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Aquamarine;
			this.label3.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.label3.Location = new System.Drawing.Point(104, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 32);
			this.label3.TabIndex = 7;
			this.label3.Text = "時間帯：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Aquamarine;
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "■ 設定項目";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// timeSlot1
			// 
			this.timeSlot1.BackColor = System.Drawing.Color.White;
			this.timeSlot1.HighlightColor = System.Drawing.Color.LightSteelBlue;
			this.timeSlot1.Location = new System.Drawing.Point(152, 48);
			this.timeSlot1.Name = "timeSlot1";
			this.timeSlot1.Size = new System.Drawing.Size(624, 32);
			this.timeSlot1.TabIndex = 8;
			this.timeSlot1.Text = "timeSlot1";
			this.timeSlot1.Click += new System.EventHandler(this.ValueChanged);
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Aquamarine;
			this.label4.Location = new System.Drawing.Point(112, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 1;
			this.label4.Text = "名称：";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Aquamarine;
			this.label5.Location = new System.Drawing.Point(320, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 23);
			this.label5.TabIndex = 3;
			this.label5.Text = "(最大8文字まで)";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Aquamarine;
			this.label6.Location = new System.Drawing.Point(416, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 23);
			this.label6.TabIndex = 4;
			this.label6.Text = "原因：";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Aquamarine;
			this.label7.Location = new System.Drawing.Point(840, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 6;
			this.label7.Text = "(最大20文字まで)";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelPoint
			// 
			this.labelPoint.BackColor = System.Drawing.Color.Aquamarine;
			this.labelPoint.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.labelPoint.Location = new System.Drawing.Point(776, 48);
			this.labelPoint.Name = "labelPoint";
			this.labelPoint.Size = new System.Drawing.Size(64, 32);
			this.labelPoint.TabIndex = 9;
			this.labelPoint.Text = "ポイント：";
			this.labelPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// comboBoxPoint
			// 
			this.comboBoxPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPoint.Font = new System.Drawing.Font("MS UI Gothic", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(128)));
			this.comboBoxPoint.ItemHeight = 24;
			this.comboBoxPoint.Location = new System.Drawing.Point(840, 48);
			this.comboBoxPoint.MaxDropDownItems = 10;
			this.comboBoxPoint.Name = "comboBoxPoint";
			this.comboBoxPoint.Size = new System.Drawing.Size(88, 32);
			this.comboBoxPoint.TabIndex = 10;
			this.comboBoxPoint.SelectedIndexChanged += new System.EventHandler(this.ValueChanged);
			// 
			// TimeSettingPanel
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.Controls.Add(this.comboBoxPoint);
			this.Controls.Add(this.labelPoint);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.timeSlot1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label3);
			this.Name = "TimeSettingPanel";
			this.Size = new System.Drawing.Size(973, 96);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle clientRect = new Rectangle(Point.Empty, Size);
			Rectangle shrinkedRect = clientRect;
			// The sunken inner border sits 4 px inside the raised outer border.
			shrinkedRect.Inflate(-4, -4);
			ControlPaint.DrawBorder3D(g, shrinkedRect, Border3DStyle.SunkenOuter);
			ControlPaint.DrawBorder3D(g, clientRect, Border3DStyle.Raised);
			base.OnPaint (e);
		}

		public string Title
		{
			get{return label1.Text;}
			set{label1.Text = value;}
		}
		public string TimeName
		{
			get{return textBox1.Text;}
			set{textBox1.Text = value;}
		}
		public string AccidentReason
		{
			get{return textBox2.Text;}
			set{textBox2.Text = value;}
		}
		public double TimePoint
		{
			// Parses the selected string; with nothing selected, SelectedItem is null and this
			// throws.
			get{return Convert.ToDouble(comboBoxPoint.SelectedItem.ToString());}
			set
			{
				// Only values that format to a listed string (0.01 to 9.99) match an item in the
				// list.
				comboBoxPoint.SelectedItem = value.ToString("0.00");
				this.Invalidate();
			}
		}


		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TimeSlot TimeSlot
		{
			get{return timeSlot1;}
		}

		/// <summary>
		/// One character per element in array order; for example {true, false, true} gives "101".
		/// </summary>
		public static string BoolArrayToString(bool[] b)
		{
			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < b.Length; i++)
			{
				sb.Append(b[i]?'1':'0');
			}
			return sb.ToString();
		}
		/// <summary>
		/// Always returns 24 entries; any character other than '0' counts as selected. Characters
		/// past 24 are ignored, and a short or null string leaves the remaining hours false; for
		/// example "1x0" gives true, true, false and then 21 false.
		/// </summary>
		public static bool[] StringToBoolArray(string s)
		{
			bool[] b = new bool[24];
			if(s != null)
			{
				for(int i = 0; i < s.Length && i < 24; i++)
				{
					b[i] = (s[i] != '0');
				}
			}
			return b;
		}
		private void ValueChanged(object sender, EventArgs e)
		{
			valueChangeFlag = true;
		}
	}
}
