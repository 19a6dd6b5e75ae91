/*
 * Defines CheckValueException and a DataGrid text column that checks each cell against its
 * settings and draws invalid cells in red. The rules come from ColumnDataType, MinValue and
 * MaxLength, and ValidateFormat applies them in both Paint and Commit. On commit, a valid
 * zero-padding value is left-padded with zeros to MaxLength before the base column stores it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Controls{
	/// <summary>
	/// 値チェックの例外
	/// </summary>
	public class CheckValueException : System.Exception{
		public CheckValueException(string s) : base(s){
		}
	}

	/// <summary>
	/// 独自のデータグリッド型。値チェック機能と数字に変換して返す機能を行う
	/// </summary>
	public class DataGridCheckValueColumn : DataGridTextBoxColumn{
		#region 定数定義
		/// <summary>
		/// This is 65535; GetErrorString mentions the length limit only when MaxLength is set below
		/// it.
		/// </summary>
		const int MAX_LENGTH = System.UInt16.MaxValue;  //入力できる文字列の最大の長さ
		const int MIN_VALUE = 0;
		#endregion

		#region フィールド
		private ColumnDataTypes columnDataType = ColumnDataTypes.BlankString;
		private int minValue = MIN_VALUE;
		
		private bool allowNotNumber = true;        //数値でない文字列を入力できるか
		private bool allowBlank = true;            //空白を入力できるか

		private bool isValidate = true;            //セルの値が正しいかどうか

		private int maxLength = MAX_LENGTH;        //入力できる文字列の最大の長さ
		#endregion

		#region プロパティ
		/// <summary>
		/// 許容文字列型
		/// </summary>
		public ColumnDataTypes ColumnDataType{
			get{return columnDataType;}
			// NotBlankString turns off blanks; ZeroPaddingString also turns off anything but
			// digits; BlankString changes no flag.
			set{
				columnDataType = value;
				switch(columnDataType){
					case ColumnDataTypes.BlankString:
						break;
					case ColumnDataTypes.NotBlankString:
						allowBlank = false;
						break;
					case ColumnDataTypes.ZeroPaddingString:
						allowBlank = false;
						allowNotNumber = false;
						break;
				}
			}
		}
		/// <summary>
		/// 入力値が正しかどうか
		/// </summary>
		public bool IsValidate{
			// Reflects the cell painted most recently, because Paint overwrites the field for
			// every cell it draws.
			get{return isValidate;}
		}
		/// <summary>
		/// 入力可能文字列の最大長
		/// </summary>
		public int MaxLength{
			get{return maxLength;}
			set{maxLength = value;}
		}
		/// <summary>
		/// 入力可能最小値
		/// </summary>
		public int MinValue{
			get{return minValue;}
			set{minValue = value;}
		}
		#endregion

		#region メソッド
		//エラーの文字を取得する。各プロパティをもとに、エラー情報の文字列を生成する。
		private string GetErrorString(){
			// Example: with digits required, MinValue 1, blanks forbidden and MaxLength 4, the
			// message ends with "[数字のみ1以上.空白禁止.最大4文字.]".
			string errorMsg = "入力された文字の形式が正しくありません。[";
			if(allowNotNumber == false){
				errorMsg += "数字のみ";
				if(minValue > 0){errorMsg += minValue.ToString() + "以上";}
				errorMsg += ".";
			}
			if(allowBlank == false){errorMsg += "空白禁止.";}
			if(maxLength < MAX_LENGTH){errorMsg += "最大" + maxLength.ToString() + "文字.";}
			errorMsg += "]";
			return errorMsg;
		}
		//値の検査結果にしたがって、色を変える
		protected override void Paint(Graphics g,
			Rectangle bounds,
			System.Windows.Forms.CurrencyManager source,
			int rowNum,
			Brush backBrush,
			Brush foreBrush,
			bool alignToRight){
			// Any exception while reading or checking the value is written to the console, and the
			// finally block still draws the cell.
			try{
				object cellData = GetColumnValueAtRow(source,rowNum);
				string cellString = "";
				// Null and DBNull cells are checked as an empty string.
				if(cellData != null && !System.Convert.IsDBNull(cellData)){
					cellString = cellData.ToString();
				}

				isValidate = ValidateFormat(cellString);
				if(isValidate == false){
					foreBrush = System.Drawing.Brushes.Red;
				}
			}catch(System.Exception e){
				Console.WriteLine(e.Message);
			}finally{		
				base.Paint(g,bounds,source,rowNum,backBrush,foreBrush,alignToRight);
			}
		}
		//編集の確定にたいして値の検査を行う
		protected override bool Commit(CurrencyManager source, int rowNum){
			string inputString = TextBox.Text;

			bool isValidate = ValidateFormat(inputString);
			// Padding applies only to a valid, non-empty value shorter than MaxLength; with
			// MaxLength 4, "12" is stored as "0012".
			if(isValidate == true && 
				inputString.Length != 0 && 
				inputString.Length < MaxLength &&
				ColumnDataType == ColumnDataTypes.ZeroPaddingString){
				TextBox.Text = GetZeroPadding(inputString);
			}

			return base.Commit (source, rowNum);
		}
		//現在の各プロパティをもとに、値の検査を行い、結果を返す
		private bool ValidateFormat(string input){
			// Checks run in the order blank, digits, length, and the first failure returns false.
			if(allowBlank == false && IsNotBlank(input) == false){ return false; }
			if(allowNotNumber == false && IsNumber(input) == false){ return false; }
			if(IsNotOverLength(input) == false){ return false; }

			return true;
		}
		//現在のプロパティに従う値に0や空白などのデフォルト値に設定したものを返す
		private string GetDefaultString(string input){
			string returnString = input;
			if(allowBlank == false && IsNotBlank(returnString) == false){ returnString = "error"; }
			if(allowNotNumber == false && IsNumber(returnString) == false){
				returnString = "0";
				if(System.Convert.ToInt32(returnString) < minValue){ returnString = minValue.ToString(); }
			}
			if(IsNotOverLength(returnString) == false){ returnString = returnString.Substring(0,maxLength); }

			return returnString;
		}
		
		//入力可能文字列→allowNotNumber
		private bool IsNumber(string input){
			int val = 0;
			try{
				// Convert.ToInt32 rejects an empty string but accepts signs and surrounding
				// spaces, so the loop below also requires every character to be a digit; "-5" and
				// " 12" both fail.
				val = System.Convert.ToInt32(input);
			}catch{
				return false;
			}
			for(int i = 0; i < input.Length;i++){
				if(input[i] < '0' || '9' < input[i])
				{
					return false;
				}
			}

			if(input != "")
			{
				// A number below MinValue fails, for example "5" when MinValue is 10.
				if(val < minValue){ return false; }
			}

			return true;
		}
		
		//入力可能文字列→allowBlank
		private bool IsNotBlank(string input){
			// Input made only of whitespace counts as blank.
			if(input.Trim() == "" ){ return false; }
			return true;
		}
		
		//入力可能文字列→maxLength
		private bool IsNotOverLength(string input){
			if(input.Length > maxLength){return false;}
			return true;
		}
		
		//入力値の整形→"0"+input
		private string GetZeroPadding(string input){
			string result = input;
			for(int i = input.Length;i < maxLength;i++){result = "0" + result;}
			return result;

		}
		#endregion
	}
}
