/*
 * Colours each cell's background by the number it holds, using the highest threshold the value
 * reaches and black text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// Gのスレッショルドごとに色を付けるデータグリッド型。
	/// </summary>
	public class DataGridGValueColumn : DataGridTextBoxColumn{
		//
		//Gの閾値と、それに対応する色の配列
		static public Brush[] BackBrushes = {
												new SolidBrush(Color.FromArgb(112,160,255))
												,new SolidBrush(Color.FromArgb(64,255,128))
												,new SolidBrush(Color.FromArgb(255,255,90))
												,new SolidBrush(Color.FromArgb(255,90,90))
											};
		/// <summary>
		/// The length stays 4 because the Threshold setter only overwrites existing elements, which
		/// keeps every index valid for BackBrushes.
		/// </summary>
		private float[] threshold = {0.5f,1.0f,1.5f,2.0f};

		//
		//Gの閾値（既存の配列の長さの分だけ上書きする）
		//
		public float[] Threshold{
			get{ return threshold; }
			set{
				for(int i = 0;i < value.Length;i++){
					if(i >= threshold.Length){ break; }
					threshold[i] = value[i];
				}
			}
		}

		//
		//セルの描画処理
		//
		protected override void Paint(Graphics g,
			Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum,
			Brush backBrush,
			Brush foreBrush,
			bool alignToRight){
			object cellValue = GetColumnValueAtRow(source,rowNum);
			if(cellValue == null || cellValue is DBNull){
				base.Paint(g,bounds,source,rowNum,backBrush,foreBrush,alignToRight);
				return;
			}
			float gvalue = (float)System.Convert.ToDouble(cellValue);

			// Scanning from the top picks the highest threshold reached. With the defaults, 1.7
			// fails 2.0 and stops at 1.5, giving BackBrushes[2]. Values under 0.5 keep the grid's
			// own brushes.
			for(int i = threshold.Length - 1;i >= 0;i--){
				if(gvalue >= threshold[i]){
					backBrush = BackBrushes[i];
					foreBrush = Brushes.Black;
					break;
				}
			}

			base.Paint(g,bounds,source,rowNum,backBrush,foreBrush,alignToRight);
		}
	}
}
