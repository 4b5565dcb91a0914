/*
 * Restricts a TextBox to hexadecimal digits, dots and whitespace, and groups the typed characters
 * in pairs by inserting spaces. OnKeyPress filters each keystroke through CheckInput and handles
 * backspace after a space in its own way, while OnTextChanged adds a space after every two
 * non-space characters before the caret.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CustomControl{
/// <summary>
/// 可輸入十六進位數字TextBox customized control
/// </summary>
public class HexTextBox : TextBox{
	#region 建構、解構函式
	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing ){
		if( disposing && components != null ){
			components.Dispose();
		}
			base.Dispose( disposing );
		}
	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent(){
		components = new System.ComponentModel.Container();
	}
	#endregion
	private System.ComponentModel.IContainer components = null;
	public HexTextBox()
	{
		InitializeComponent();
	}
	#endregion


	protected override void OnKeyPress(KeyPressEventArgs e)
	{

		string inputString=e.KeyChar.ToString();
		if(e.KeyChar != (char)8)
		{
			// Any other key fails the whole-string match and is discarded, including control
			// characters other than backspace.
			if(!CheckInput(inputString))
				e.Handled = true;
		}
		else
		{
			int loc=this.SelectionStart;
			if(loc>0)
			{
				if(this.Text[loc-1]==' ')
				{
					// Remove with one argument drops everything from the space to the end of the
					// text, not just the space.
					string strResult=this.Text.Remove(loc-1);
					this.Text=strResult;
					this.SelectionStart=loc-1;
				}
			}
		}
		base.OnKeyPress (e);
	}

	private bool CheckInput(string inputString)
	{			 
		bool isReady=false;
		Regex regex = new Regex("[a-fA-F0-9.\\s]+");
		Match m = regex.Match(inputString);
		if( m.Success && m.Value == inputString )
		{
			isReady=true;
		}
		return isReady;
	}

	protected override void OnTextChanged(EventArgs e)
	{
		base.OnTextChanged (e);
		int loc=this.SelectionStart;
		if(	(loc>1) )
		{
			if(this.MaxLength==loc)
				return;
			// Typing "AB" leaves the caret at 2, so the text becomes "AB " with the caret at 3; a
			// following "C" comes right after a space and is left alone.
			if(this.Text[loc-1]!=' ' && this.Text[loc-2]!=' ')
			{
				string a=this.Text.Substring(0,loc);
				string b=this.Text.Substring(loc);
				this.Text=a+" "+b;
				this.SelectionStart=loc+1;
			}
		}
	}

}
}
